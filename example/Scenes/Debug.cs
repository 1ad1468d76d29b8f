using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary> The scene-name overlay (DebugSceneName): made with the title, then kept, it shows each loaded scene's name. </summary>
    static void SceneNameOverlay()
    {
        var canvas = Build.Add<Canvas>("DebugSceneName");
        canvas.gameObject.AddComponent<DebugSceneName>().m_debugName = Build.Text("SceneName", canvas.transform);
    }

    /// <summary>
    /// The pond's debug canvas: its button opens the debug window (DebugWindow), which holds the
    /// pond's debug buttons (reset the drain, add a pump, clear the items, hide all), the look switch
    /// between two ponds' layer data (ResolutionPond), one weather effect at a time (DebugPond,
    /// buttons named after the weathers) and ripples where the pond is tapped (RippleTest).
    /// </summary>
    static void PondDebug(PondManager _manager, GameObject[] _weathers)
    {
        var canvas = Build.Add<Canvas>("DebugCanvas");
        var window = canvas.gameObject.AddComponent<DebugWindow>();
        var panel = Build.Go("DebugWindow", canvas.transform);
        Build.Set(window, "m_DebugWindow", panel, "m_DebugButton", Build.Button("DebugButton", canvas.transform, window.SwitchWindow).gameObject);
        Build.Button("DebugReset", panel.transform, _manager.DebugReset);
        Build.Button("DebugAddPump", panel.transform, () => _manager.DebugAddItem(1));
        Build.Button("DebugItemReset", panel.transform, _manager.DebugItemReset);
        Build.Button("AllDeleate", panel.transform, window.AllDeleate);
        var resolution = Build.Set(panel.AddComponent<ResolutionPond>(), "m_d", Resources.Load<PondDataInfo>("PondDataInfo/PondDataInfo1"),
            "m_d2", Resources.Load<PondDataInfo>("PondDataInfo/PondDataInfo2"));
        Build.Button("Resolution", panel.transform, resolution.Push);
        var weather = Build.Set(panel.AddComponent<DebugPond>(), "m_SwitchObject", _weathers);
        for (int i = 0; i < _weathers.Length; i++)
        {
            int n = i;
            Build.Button(_weathers[i].name, panel.transform, () => weather.SelectActive(n));
        }
        Build.Set(Build.Add<RippleTest>("RippleTest", panel.transform), "m_RipplePrefab", Build.Prefab("Ripple", go =>
        {
            var image = go.AddComponent<Image>();
            image.raycastTarget = false;
            image.material = new Material(image.material);
            image.material.SetFloat("_Speed", 0.5f);
            go.AddComponent<MaterialController>();
            go.AddComponent<Ripple>();
        }));
    }

    /// <summary> The creature viewer of the debug round: a creature display that loads the first creature's data at start, stepped through every creature's data by A and D (FishDataInfoChanger). </summary>
    static void FishViewer()
    {
        var changer = Build.Add<FishDataInfoChanger>("FishDataInfoChanger");
        changer.m_datas = Resources.LoadAll<FishDataInfo>("FISHDATA").ToList();
        changer.m_fd = Object.Instantiate(FishPrefab()).GetComponent<FishDisplay>();
        changer.m_fd.m_data = changer.m_datas[0];
        changer.m_fd.m_isStartDataLoad = true;
    }
}
