using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// The ad banner of every scene, and the cores that keep themselves across loads
    /// (SingletonMonoBehaviour): made only when they are not alive yet.
    /// </summary>
    static void Cores()
    {
        Build.Add<NendUnityPlugin.AD.NendAdBanner>("NendAdBanner");
        if (Object.FindObjectOfType<SceneCore>() != null) { return; }
        Build.Add<SceneCore>("SceneCore");
        Build.Add<SoundManager>("SoundManager");
        Build.Add<SoundVoiceManager>("SoundVoiceManager");
        Player();
        Ui();
    }

    /// <summary> The player's state and the shared HUD (fish points, diamonds, rank, gauge, medal, scene buttons). </summary>
    static void Player()
    {
        var player = Build.Add<PlayerCore>("PlayerCore");
        var hud = Build.Add<Canvas>("HUD", player.transform);
        player.m_FishPoint = Build.Text("FishPoint", hud.transform);
        player.m_DiamondPoint = Build.Text("Diamond", hud.transform);
        player.m_UserRank = Build.Text("Rank", hud.transform);
        player.m_UserRankGauge = Build.Add<Image>("RankGauge", hud.transform);
        player.m_Medal = Build.Add<Image>("Medal", hud.transform);
        player.m_FishPointShop = Build.Add<Animator>("FishPointShop", hud.transform);
        Build.Set(hud.gameObject.AddComponent<TransitionButton>(), "m_InitGet", true);
        player.m_RankTable = Resources.Load<Entity_RankTable>("RankTable");
        foreach (var medal in new[] { "Bronze", "Iron", "Silver", "Gold", "Platinam", "Diamond" })
        {
            player.m_MetalSprite.Add(Build.Sprite("Medal" + medal));
        }
        player.m_HideUI = new[] { hud.gameObject };
        player.m_HideUIScene = new[] { SceneCore.SceneType.Start, SceneCore.SceneType.AssetLoad, SceneCore.SceneType.Frick,
            SceneCore.SceneType.Result, SceneCore.SceneType.Ending, SceneCore.SceneType.FrickPlayTest };
    }

    /// <summary> The system pop-up canvas and its window prefab (message, yes and no). </summary>
    static void Ui()
    {
        var ui = Build.Go("UiCore");
        ui.AddComponent<Canvas>();
        var core = ui.AddComponent<UiCore>();
        core.m_SystemWindowObject = Build.Prefab("SystemWindow", go =>
        {
            var window = go.AddComponent<NormalPopUpWindow>();
            Build.Set(window, "m_Message", Build.Text("Message", go.transform));
            Build.Button("Yes", go.transform, window.PushYes);
            Build.Button("No", go.transform, window.PushNo);
        });
    }
}
