using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// The missions (scene Mission): the event missions (on air, month head, monthly) and the three
    /// daily ones, each row with its progress; daily rows claim their reward, shown by the item effect.
    /// </summary>
    static void Mission()
    {
        Cores();
        MainCamera();
        var canvas = Build.Add<Canvas>("UICanvas").transform;
        ItemEffect(canvas);
        var content = Build.Add<MissionContent>("MissionContent", canvas);
        content.m_OnAirMissionNode = MissionNode("OnAirMissionNode", false);
        content.m_MonthHeadMissionNode = MissionNode("MonthHeadMissionNode", false);
        content.m_MonthlyMissionNode = MissionNode("MonthlyMissionNode", false);
        content.m_DairyMissionNode = MissionNode("DairyMissionNode", false);
        DailyMissions(canvas);
    }

    /// <summary>
    /// The daily mission panel (Mission): its rows are made by CreateMissionNode, which the login
    /// bonus calls on the map.
    /// </summary>
    static global::Mission DailyMissions(Transform _parent)
    {
        var mission = Build.Add<global::Mission>("Mission", _parent);
        return Build.Set(mission, "m_MissionNode", MissionNode("MissionNode", true), "m_MissionParent", mission.transform);
    }

    /// <summary> A mission row prefab: image, texts, progress gauge, and (daily rows) the reward button. </summary>
    static GameObject MissionNode(string _name, bool _reward)
    {
        return Build.Prefab(_name, go =>
        {
            go.AddComponent<RectTransform>();
            var node = Build.Fill(go.AddComponent<MissionNode>());
            if (_reward) { ((UnityEngine.UI.Button)Build.Get(node, "m_RewardButton")).onClick.AddListener(node.GetReward); }
        });
    }

    /// <summary> The item-gained pop-up (ItemEffect): image, name, title, spinning back; closed by its button. </summary>
    static ItemEffect ItemEffect(Transform _parent)
    {
        var effect = Build.Fill(Build.Add<Animator>("ItemEffect", _parent).gameObject.AddComponent<ItemEffect>());
        Build.Button("Close", effect.transform, effect.StopAnimation);
        return effect;
    }
}
