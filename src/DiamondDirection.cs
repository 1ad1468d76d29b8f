/// <summary>
/// Random stays last so the fixed choices keep their integer values.
/// </summary>
public enum DiamondDirection
{
    //“àŒü‚«
    Inward,
    //ŠOŒü‚«
    Outward,
    //—”
    Random
}
