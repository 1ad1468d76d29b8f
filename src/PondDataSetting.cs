/// <summary>
/// Named by "using static" in PullOutWaterManager, which uses no member of it; it has none.
/// </summary>
public static class PondDataSetting
{
}
