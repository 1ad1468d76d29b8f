/// <summary>
/// Marks a button as previous or next, with zero left as not defined.
/// </summary>
public enum ButtonTypes
{
    NotDefined = 0,
    Previous = 1,
    Next = 2
}
