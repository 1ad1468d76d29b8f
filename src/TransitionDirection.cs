/// <summary>
/// Transition axis: horizontal, vertical, or Random to let code choose.
/// </summary>
public enum TransitionDirection
{
    Horizontal,
    Vertical,
    Random
}
