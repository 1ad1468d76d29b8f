/// <summary>
/// Picks one rotation axis: X, Y or Z.
/// </summary>
public enum RotateAxis
{
    X ,
    Y ,
    Z ,
}
