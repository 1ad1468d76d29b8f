/// <summary>
/// Time-of-day states, plus Cloudy and a None value.
/// </summary>
public enum TimeState
{
    Moring,
    Noon,
    Evening,
    Night,
    Cloudy,
    None
}
