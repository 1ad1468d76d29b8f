/// <summary>
/// Action strings sent to ActionLogCore.LatestAction. Each value is its own name, because tutorial
/// tasks compare the received string exactly (UnlockEvent sends "MapUnlockNewArea" as a literal).
/// </summary>
public static class LogMessage
{
    public static class MapCommon
    {
        public const string MapListButton = "MapListButton";
        public const string MapSOSButton = "MapSOSButton";
        public const string MapSelectPond = "MapSelectPond";
    }

    public static class MapUnlockPond
    {
        public const string MapUnlockNewArea = "MapUnlockNewArea";
    }
}
