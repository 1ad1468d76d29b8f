/*
 * Builds the map scene under one canvas: MapCamera sits on the main camera and is given the
 * picked-pond panel, and the pond list is filled from a content prefab whose tap calls
 * MoveLocation. Several panels (lock, unlock, login bonus, missions, weekly event, options) are
 * added and filled first, and then fields set by that fill are read back with Build.Get so that
 * their buttons, sliders and lists can be wired. The tutorial maps reuse the whole scene, and
 * their tutorial part is added last, once every root exists.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// The map (scene Map, and the tutorial maps): the map camera and
    /// picked pond, the pond list, the unlock event, the locked pond window, the login bonus, the
    /// missions, the weekly event, the sightings ticker, operator messages, the item pop-up,
    /// options and the name check. The tutorial maps add their tutorial.
    /// </summary>
    static void Map()
    {
        Cores();
        // MapCamera is added to the object returned by MainCamera, not to a new object.
        var camera = MainCamera().gameObject.AddComponent<MapCamera>();
        var canvas = Build.Add<Canvas>("MapCanvas").transform;
        Build.Add<MessageBoxCore>("MessageBoxCore");

        var list = Build.Fill(Build.Add<MapList>("MapList", canvas));
        var pond = Build.Fill(Build.Add<MapPond>("MapPond", canvas));
        Build.Button("GoPond", pond.transform, pond.ChangeScene);
        Build.Button("ListButton", list.transform, () => list.SwtichMapList(true));
        // The camera is given the pond panel, so it and the GoPond button both act on the same
        // MapPond.
        Build.Fill(Build.Set(camera, "m_Mapond", pond));
        var ponds = Build.Add<MapPondContentParent>("PondList", list.transform);
        Build.Set(ponds, "m_MapPondContent", Build.Prefab("MapPondContent", go =>
        {
            var content = go.AddComponent<MapPondContents>();
            go.AddComponent<Animator>();
            go.AddComponent<Image>();
            go.AddComponent<Button>().onClick.AddListener(content.MoveLocation);
            // Each pond row carries its own Water prefab, which only has a RectTransform.
            Build.Fill(Build.Set(content, "m_CompleteSprite", Build.Sprite("PondComplete"), "m_WaterObject", Build.Prefab("Water", w => w.AddComponent<RectTransform>())));
        }));
        Build.Button("SortID", ponds.transform, ponds.SortID);
        Build.Button("SortPondAmount", ponds.transform, ponds.SortPondAmount);
        Build.Button("SortPrefecture", ponds.transform, ponds.SortPrefecture);

        var locked = Build.Add<Animator>("LockCanvas", canvas).gameObject.AddComponent<LockCanvas>();
        // The lock and unlock panels share one pattern: an animated window holding a content
        // object whose node prefab is set before the window itself is filled.
        Build.Fill(Build.Set(locked, "m_LockContent", Build.Set(Build.Add<LockContent>("LockContent", locked.transform), "m_LockContents",
            Build.Prefab("LockNode", go => Build.Fill(go.AddComponent<LockNode>())))));
        Build.Button("CloseLock", locked.transform, locked.CloseLockWindow);

        var unlock = Build.Add<Animator>("UnlockEvent", canvas).gameObject.AddComponent<UnlockEvent>();
        Build.Fill(Build.Set(unlock, "m_UnlockContent", Build.Set(Build.Add<UnlockContent>("UnlockContent", unlock.transform), "m_UnlockContents",
            Build.Prefab("UnlockNode", go => Build.Fill(go.AddComponent<UnlockNode>())))));
        Build.Button("Next", unlock.transform, unlock.NextPond);

        var login = Build.Fill(Build.Set(Build.Add<LoginBonus>("LoginBonus", canvas), "m_FishPointSprite", Build.Sprite("FishPoint")));
        // The day list is read back from the component after it has been filled, and five rows,
        // Day1 to Day5, are appended to it in that order.
        var days = (List<LoginBonusContents>)Build.Get(login, "m_LoginContents");
        for (int i = 1; i <= 5; i++) { days.Add(Build.Fill(Build.Add<LoginBonusContents>("Day" + i, login.transform))); }
        Build.Button("CloseLogin", login.transform, login.CloseLoginPanel);

        var mission = Build.Fill(Build.Add<Mission>("Mission", canvas));
        Build.Set(mission, "m_MissionNode", Build.Prefab("MissionNode", go =>
        {
            // The node is filled first; its m_RewardButton is then read back and wired to
            // GetReward.
            var node = Build.Fill(go.AddComponent<MissionNode>());
            go.AddComponent<RectTransform>();
            ((Button)Build.Get(node, "m_RewardButton")).onClick.AddListener(node.GetReward);
        }));

        var weekly = Build.Fill(Build.Add<WeeklyEvent>("WeeklyEvent", canvas));
        Build.Set(weekly, "m_WeeklyEventNode", Build.Prefab("WeeklyEventNode", go =>
        {
            var node = go.AddComponent<WeeklyEventNode>();
            go.AddComponent<Image>();
            // The reward button and its label are assigned directly before the node is filled.
            node.m_EventRewardGetButton = Build.Button("GetReward", go.transform, node.GetReward);
            node.m_EventRewardGetButtonText = Build.Text("Label", node.m_EventRewardGetButton.transform, "受け取る");
            Build.Fill(Build.Set(node, "m_LastSprite", Build.Sprite("LastReward")));
        }));

        Build.Fill(Build.Add<Animator>("MapInfo", canvas).gameObject.AddComponent<MapInfoControl>());

        var message = Build.Add<Animator>("UserMessageWindow", canvas).gameObject;
        message.AddComponent<UtilWindowAnim>();
        var window = message.AddComponent<UserMessageWindow>();
        var confirm = Build.Button("Confirm", message.transform, window.CloseMessage);
        Build.Text("Label", confirm.transform, "OK");
        // The confirm button closes the message and is stored as m_ConfirmButton next to the
        // default sprite.
        Build.Fill(Build.Set(window, "m_ConfirmButton", confirm, "m_DefaultSprite", Build.Sprite("MessageDefault")));

        Build.Fill(Build.Add<Animator>("ItemEffect", canvas).gameObject.AddComponent<ItemEffect>());

        var option = Build.Add<Animator>("Option", canvas).gameObject.AddComponent<Option>();
        Build.Fill(option);
        ((Slider)Build.Get(option, "m_BGM")).onValueChanged.AddListener(option.BGMSlider);
        ((Slider)Build.Get(option, "m_SE")).onValueChanged.AddListener(option.SESlider);
        ((Slider)Build.Get(option, "m_Voice")).onValueChanged.AddListener(option.VoiceSlider);
        ((Toggle)Build.Get(option, "m_Push")).onValueChanged.AddListener(option.PushToggle);
        Build.Button("OptionButton", canvas, option.SwitchWindow);

        // The name check sits under the options object, not directly under the canvas.
        var name = Build.Fill(Build.Add<NameCheck>("NameCheck", option.transform));
        Build.Button("NameSet", name.transform, name.NameSet);
        // The two scene names are different, so at most one tutorial part is added, and only after
        // all the map's objects exist.
        if (SceneManager.GetActiveScene().name == "TutorialMap1") { TutorialMap1(); }
        if (SceneManager.GetActiveScene().name == "TutorialMap2") { TutorialMap2(); }
    }
}
