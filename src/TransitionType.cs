/// <summary>
/// In is 0, so an unset field defaults to In.
/// </summary>
public enum TransitionType
{
    In,
    Out
}
