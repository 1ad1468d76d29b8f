/// <summary>
/// Orientation choice between vertical and horizontal, with no third value.
/// </summary>
public enum EDirection
{
    VERTICAL,

    HORIZONTAL,
}
