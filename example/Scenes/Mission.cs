using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// The missions (scene Mission): the event missions (on air, month head, monthly) and the three
    /// daily ones, each row with its progress. Daily rewards are claimed on the map's mission panel.
    /// </summary>
    static void Mission()
    {
        Cores();
        MainCamera();
        var content = Build.Add<MissionContent>("MissionContent", Build.Add<Canvas>("UICanvas").transform);
        content.m_OnAirMissionNode = MissionNode("OnAirMissionNode");
        content.m_MonthHeadMissionNode = MissionNode("MonthHeadMissionNode");
        content.m_MonthlyMissionNode = MissionNode("MonthlyMissionNode");
        content.m_DairyMissionNode = MissionNode("DairyMissionNode");
    }

    /// <summary> A mission row prefab: image, texts, progress gauge. </summary>
    static GameObject MissionNode(string _name)
    {
        return Build.Prefab(_name, go => Build.Fill(go.AddComponent<MissionNode>()));
    }
}
