/*
 * Builds the title scene: the kept cores and camera, several start-up core objects, a creature
 * display manager given the display prefab, the StartSetting with its terms window and start
 * button, then the ad banner and the scene-name overlay. The terms window's yes button and the
 * start button both call into StartSetting, which is also handed the creature data loaded from
 * Resources and the terms window's animation component. FishPrefab assembles the creature display
 * from part objects, each carrying the receiver and controller components for its part.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary> The title (scene Start): the title creature, the terms window, the start-up checks, the scene-name overlay. </summary>
    static void Title()
    {
        Cores();
        MainCamera();
        Build.Add<UpdateInfoCore>("UpdateInfoCore");
        Build.Add<RankingCore>("RankingCore");
        Build.Add<IKEMIZU_PUSH>("IKEMIZU_PUSH");
        var display = Build.Add<FishDisplayManager>("FishDisplayManager");
        display.m_fishPrefab = FishPrefab();
        Build.Add<EventCore>("EventCore");

        var setting = Build.Add<StartSetting>("StartSetting");
        // The terms window is a child of StartSetting and gets an Animator before UtilWindowAnim,
        // and that UtilWindowAnim is what StartSetting receives below.
        var terms = Build.Add<Animator>("KiyakuWindow", setting.transform).gameObject.AddComponent<UtilWindowAnim>();
        Build.Text("KiyakuText", terms.transform, "利用規約");
        Build.Button("KiyakuYes", terms.transform, setting.KiyakuYes);
        // Build.Set takes alternating field names and values; Resources.Load gives null when no
        // asset exists at that path.
        Build.Set(setting, "m_FDI", Resources.Load<FishDataInfo>("FISHDATA/NA001"), "m_KiyakuComfirmAnim", terms);
        Build.Button("StartButton", setting.transform, setting.TransitionLoadScene);
        AdBanner();
        SceneNameOverlay();
    }

    /// <summary> The house-ad banner: its image is a button that opens the banner's link, with next and previous buttons. </summary>
    static void AdBanner()
    {
        var image = Build.Add<Image>("CustomAdBanner", Build.Add<Canvas>("AdCanvas").transform);
        var ad = Build.Set(image.gameObject.AddComponent<CustomAdBanner>(), "m_Banner", image);
        // The banner image itself carries the Button, so a tap anywhere on it calls LinkURL, while
        // Next and Prev sit on top as its children.
        image.gameObject.AddComponent<Button>().onClick.AddListener(ad.LinkURL);
        Build.Button("Next", image.transform, ad.NextAdBanner);
        Build.Button("Prev", image.transform, ad.PrevAdBanner);
    }

    /// <summary> The creature display prefab: a body, fin, head (with mouth), tail and feet (five, and extensions from a prefab) that take a FishDataInfo's parts. </summary>
    static GameObject FishPrefab()
    {
        return Build.Prefab("FishDisplay", go =>
        {
            go.AddComponent<FishDisplay>();
            var body = Build.Add<SpriteRenderer>("Body", go.transform).gameObject;
            body.AddComponent<BodyDataReceiver>();
            body.AddComponent<BodyDataSetter>();
            body.AddComponent<OrderInLayerChanger>();
            var fin = Build.Add<SpriteRenderer>("Fin", go.transform).gameObject;
            fin.AddComponent<FinDataReceiver>();
            fin.AddComponent<FinShaderController>();
            fin.AddComponent<OrderInLayerChanger>();
            var head = Build.Add<SpriteRenderer>("Head", go.transform).gameObject;
            head.AddComponent<HeadDataReceiver>();
            head.AddComponent<ScaleChanger>();
            head.AddComponent<OrderInLayerChanger>();
            Build.Fill(head.AddComponent<GillBreath>());
            // Find searches only Head's direct children, so KuchiPaku, extension and extension2
            // must already be under Head at this point, or .gameObject throws.
            foreach (var part in new[] { "KuchiPaku", "extension", "extension2" }) { head.transform.Find(part).gameObject.AddComponent<SpriteRenderer>(); }
            var tail = Build.Add<MeshRenderer>("Tail", go.transform).gameObject;
            tail.AddComponent<TailDataReceiver>();
            tail.AddComponent<TailShaderController>();
            var foot = Build.Go("Foot", go.transform);
            foot.AddComponent<FootDataReceiver>();
            // Each foot name becomes a field-name and component pair, e.g. "front_left" gives
            // "m_front_left" followed by that foot's FootController, giving the flat name-value
            // list Build.Set expects.
            var feet = new[] { "front_left", "front_right", "back_left", "back_right", "tail" }
                .SelectMany(f => new object[] { "m_" + f, Build.Add<SpriteRenderer>(f, foot.transform).gameObject.AddComponent<FootController>() });
            // The "m_prefab" pair is appended after the five feet, and ToArray turns the sequence
            // into the argument array for Build.Set.
            Build.Set(foot.AddComponent<FootManager>(), feet.Concat(new object[] { "m_prefab", Build.Prefab("FootExtension",
                e => e.AddComponent<SpriteRenderer>().gameObject.AddComponent<FootController>()) }).ToArray());
        });
    }
}
