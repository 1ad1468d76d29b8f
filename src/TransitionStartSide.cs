/// <summary>
/// Random is last, after the four sides that keep indices 0 to 3.
/// </summary>
public enum TransitionStartSide
{
    Top,
    Left,
    Bottom,
    Right,
    Random
}
