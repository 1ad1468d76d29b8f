using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// A pond (scene Pond, and the tutorial ponds with their tutorial): the view's layers
    /// that the pond data and the time-of-day look are sent to, the pond bound by PondManager with
    /// its name banner, the UI that hides itself (drain, photo, rescue, back: taps at (100,100),
    /// (250,100), (400,100), (650,1250)), the item window, the treasures, the photo windows, the
    /// ambient sounds, the completion effect and the debug canvas.
    /// </summary>
    static void PondScene()
    {
        Cores();
        MainCamera();
        Build.Add<EventSystem>("EventSystem");
        Build.Add<CurrentDateProvider>("CurrentDateProvider");
        var water = PondLayers();
        var view = Build.Fill(Build.Add<PondViewManager>("PondViewManager"));
        var weathers = new[] { "Sun", "Cloud", "Rain", "Snow" }.Select(w => Build.Go(w, view.transform)).ToArray();
        Build.Set(view, "m_PullOutManager", water, "m_WeatherParticle", weathers);
        var sky = Build.Add<TimeSkyEffectManager>("TimeSkyEffectManager");
        Build.Set(sky, "m_timeFilterData", Resources.LoadAll<TimeFilterDataInfo>("TimeFilter").ToList(),
            "m_referObjects", new List<Transform> { water.transform }, "m_effectManager", sky.gameObject.AddComponent<EffectManager>());

        var manager = Build.Add<PondManager>("PondManager");
        var pond = Build.Add<Pond>("Pond", manager.transform);
        var sound = Build.Add<PondSoundManager>("PondSoundManager");
        var loop = Build.Go("Loop", sound.transform);
        loop.AddComponent<AudioSource>();
        loop.AddComponent<AudioSource>();
        Build.Set(sound, "m_loopSourceObject", loop);
        Treasures();
        Build.Add<ObjectEventManager>("ObjectEventManager");

        var banner = Build.Add<PondNameUIController>("PondNameUI");
        pond.m_PondName = Build.Text("PondName", banner.transform);
        Build.Set(banner, "m_panel", Build.Add<Image>("Panel", banner.transform), "m_text", Build.Set(pond.m_PondName.gameObject.AddComponent<PondNameText>(), "m_text", pond.m_PondName));
        var fade = Build.Add<SpriteRenderer>("FadeOut");
        Build.Set(fade.gameObject.AddComponent<FadeOut>(), "m_renderer", fade, "m_fadeTime", 1f).gameObject.SetActive(false);
        Build.Fill(Build.Add<Animator>("PullOutComplateEffect").gameObject.AddComponent<PullOutComplateEffect>());

        var ui = Build.Add<Animator>("PondUI").gameObject.AddComponent<PondUIControl>();
        manager.m_WeatherText = Build.Text("Weather", ui.transform);
        var shot = Build.Add<PondScreenShot>("PondScreenShot");
        var window = PondItemWindow();
        Build.Set(pond, "m_PondView", view, "m_FadeOut", fade.GetComponent<FadeOut>(),
            "m_PullOutButton", UiButton("PullOutButton", ui.transform, 100, 100, () => window.CallBaseUI(pond)),
            "m_FrickButton", UiButton("RescueButton", ui.transform, 400, 100, pond.CallFrickGame));
        UiButton("PhotoButton", ui.transform, 250, 100, shot.StartScreenShot);
        UiButton("BackButton", ui.transform, 650, 1250, manager.BackHomeScene);
        Build.Set(shot, "m_PondInfo", pond, "cameraObjects", new List<GameObject> { ui.gameObject }, "m_PhotoPreviewObject", PhotoWindows());
        PondDebug(manager, weathers);
        if (SceneManager.GetActiveScene().name == "TutorialPond1") { TutorialPond1(); }
        if (SceneManager.GetActiveScene().name == "TutorialPond2") { TutorialPond2(); }
    }

    /// <summary> A button of the pond UI at a screen point. </summary>
    static GameObject UiButton(string _name, Transform _parent, float _x, float _y, UnityEngine.Events.UnityAction _action)
    {
        var button = Build.Button(_name, _parent, _action);
        button.transform.localPosition = new Vector3(_x, _y, 0f);
        return button.gameObject;
    }

    /// <summary>
    /// The pond view: PullOutWaterManager and its layers, each with the receivers of the pond data
    /// (PondDataInfo) and of the time-of-day look (TimeFilterDataInfo) and the part that shows them;
    /// the spawn areas and the fish that swim in them.
    /// </summary>
    static PullOutWaterManager PondLayers()
    {
        var water = Build.Add<PullOutWaterManager>("PondView");
        Build.Set(water, "m_data", Resources.Load<PondDataInfo>("PondDataInfo/PondDataInfo1"));
        var t = water.transform;
        Layer("Back", t, LayerType.Back, typeof(BackDataReceiver), typeof(BackDataSetter), typeof(BackColorReceiver));
        var sky = Layer("Sky", t, LayerType.Sky, typeof(SkyDataReceiver)).AddComponent<SkyDataSetter>();
        Build.Set(sky, "m_scrollCloud", Build.Add<Image>("LoopCloud", sky.transform).gameObject.AddComponent<CloudLoopController>(),
            "m_skyFront", Build.Add<SkyFrontController>("SkyFront", sky.transform), "m_cloud", Build.Add<CloudManager>("Clouds", sky.transform));
        Layer("Ground", t, LayerType.Ground, typeof(GroundDataReceiver), typeof(GroundDataSetter), typeof(GroundColorReceiver));
        var empty = Layer("EmptyWater", t, LayerType.EmptyWater, typeof(EmptyDataReceiver), typeof(WaterColorReceiver));
        Build.Set(empty.AddComponent<EmptyShaderController>(), "m_waterSprashPrefab", Build.Prefab("WaterSprash", go => go.AddComponent<ParticleSystem>()));
        Layer("FullWater", t, LayerType.FullWater, typeof(FullWaterDataReceiver), typeof(PondShaderController), typeof(WaterColorReceiver));
        Layer("Light", t, null, typeof(LightDataReceiver), typeof(LightShaderController), typeof(LightColorReceiver));
        var left = Build.Fill(Layer("Left", t, null, typeof(LeftSpawnDataReceiver)).AddComponent<LeftDataSetter>());
        var right = Build.Fill(Layer("Right", t, null, typeof(RightSpawnDataReceiver)).AddComponent<RightDataSetter>());
        var center = Build.Fill(Layer("Center", t, null, typeof(CenterDataReceiver)).AddComponent<CenterDataSetter>());
        Build.Set(Layer("Extension", t, null, typeof(ExtensionDataReceiver)).AddComponent<ExtensionDataSetter>(), "m_front", Build.Add<FrontImageController>("Front", t));

        var fish = Build.Add<RectTransform>("Fish", t).gameObject.AddComponent<FishSpawnerRect>();
        Build.Set(fish, "m_spawnAreas", new List<LineAreaRect> { Area(left.gameObject, left.m_maxTop, left.m_maxButtom, left.m_minTop, left.m_minBottom),
            Area(right.gameObject, right.m_maxTop, right.m_maxButtom, right.m_minTop, right.m_minBottom) },
            "m_centerArea", Area(center.gameObject, center.m_maxTop, center.m_maxButtom, null, null), "m_firstCreateSize", 3,
            "fishPrefab", Build.Prefab("PondFish", go =>
            {
                go.AddComponent<Image>();
                go.AddComponent<Animator>();
                Build.Fill(go.AddComponent<FishMoveRect>()).m_speed = 30f;
            }));
        return water;
    }

    /// <summary> A layer of the view: an image with the given parts, in its place of the layer order when it has one. </summary>
    static GameObject Layer(string _name, Transform _parent, LayerType? _order, params System.Type[] _parts)
    {
        var go = Build.Add<Image>(_name, _parent).gameObject;
        foreach (var part in _parts) { go.AddComponent(part); }
        if (_order != null) { Build.Set(go.AddComponent<OrderInLayerforUI>(), "m_type", _order.Value); }
        return go;
    }

    /// <summary> A spawn area over the points that the area's data places (the inner ones made when not given). </summary>
    static LineAreaRect Area(GameObject _go, RectTransform _top, RectTransform _bottom, RectTransform _minTop, RectTransform _minBottom)
    {
        var area = _go.AddComponent<LineAreaRect>();
        area.m_maxTopLimitPoint = _top;
        area.m_maxBottomLimitPoint = _bottom;
        area.m_minTopLimitPoint = _minTop;
        area.m_minBottomLimitPoint = _minBottom;
        return Build.Fill(area);
    }

    /// <summary>
    /// The treasures: four corners (screen (175,867), (575,867), (175,467), (575,467)), a chest
    /// that takes taps, and the tap's event: the reward (fish points, shown by ItemEffect) and the
    /// end of the treasure.
    /// </summary>
    static void Treasures()
    {
        var manager = Build.Add<TreasureManager>("TreasureManager");
        var reward = manager.gameObject.AddComponent<TreasureReward>();
        var corners = new object[] { "m_topLeftTreasure", -1.5f, 1.5f, "m_topRightTreasure", 1.5f, 1.5f, "m_bottomLeftTreasure", -1.5f, -1.5f, "m_bottomRightTreasure", 1.5f, -1.5f };
        for (int i = 0; i < corners.Length; i += 3)
        {
            var corner = Build.Go((string)corners[i], manager.transform);
            corner.transform.position = new Vector3((float)corners[i + 1], (float)corners[i + 2], 0f);
            Build.Set(manager, (string)corners[i], corner.transform);
        }
        Build.Set(manager, "m_prefab", Build.Prefab("Treasure", go =>
        {
            go.AddComponent<SpriteRenderer>().sprite = Build.Sprite("Treasure");
            go.AddComponent<BoxCollider2D>();
        }));
        var ev = (UnityEngine.Events.UnityEvent)Build.Get(manager, "m_event");
        ev.AddListener(reward.GetReward);
        ev.AddListener(manager.EventEnd);
        ItemEffectWindow(null);
    }

    /// <summary> The item-get notice (ItemEffect) with its close button. </summary>
    static void ItemEffectWindow(Transform _parent)
    {
        var effect = Build.Fill(Build.Add<Animator>("ItemEffect", _parent).gameObject.AddComponent<ItemEffect>());
        Build.Button("Close", effect.transform, effect.StopAnimation);
    }

    /// <summary>
    /// The item window: the base (the pond's name, two battery slots, the pump slot at (600, 400)
    /// that takes a pump dropped from the list at (150, 400), the boost row, confirm), the list of
    /// owned items with the speed boost (free, by ad, or by points with the wait until the ad is back).
    /// </summary>
    static ItemWindow PondItemWindow()
    {
        var window = Build.Add<Canvas>("ItemWindow").gameObject.AddComponent<ItemWindow>();
        window.gameObject.AddComponent<RectTransform>();
        var list = Build.Add<Animator>("ItemView", window.transform);
        var content = Ui(Build.Add<ItemContent>("ItemContent", list.transform), 150f, 400f);
        Build.Set(content, "m_NoneContents", Build.Text("None", list.transform, "アイテムがありません").gameObject,
            "m_BatteryContents", ItemNode<BatteryNode>("BatteryNode", n => n.SetItemBase),
            "m_PullOutContents", ItemNode<PullOutNode>("PullOutNode", null),
            "m_BoostContents", ItemNode<BoostNode>("BoostNode", n => n.SetItemBase));
        var boost = Build.Add<ItemBoost>("ItemBoost", list.transform);
        var point = Build.Go("Point", boost.transform);
        for (int i = 0; i < 3; i++)
        {
            int price = i;
            Build.Button("Price" + i, point.transform, () => window.SetBoostPrice(price));
        }
        Build.Fill(Build.Set(point.AddComponent<ItemBoostTimer>(), "m_IsPondBoost", true));
        Build.Set(boost, "m_BoostButton", Build.Button("BoostButton", boost.transform, window.AddBoost),
            "m_BoostType", new List<GameObject> { Build.Go("Free", boost.transform), Build.Go("Ad", boost.transform), point });

        var itemBase = Build.Add<ItemBase>("ItemBase", window.transform);
        itemBase.m_PondName = Build.Text("PondName", itemBase.transform);
        itemBase.m_Battery = new[] { Info("Battery1", itemBase, () => { window.SelectBattery(0); window.CallBatteryUI(); }),
                                     Info("Battery2", itemBase, () => { window.SelectBattery(1); window.CallBatteryUI(); }) };
        itemBase.m_PullOut = Info("PullOut", itemBase, window.CallPullOutUI);
        itemBase.m_Boost = Info("Boost", itemBase, window.CallBoostUI);
        Build.Set(Ui(itemBase.m_PullOut.image, 600f, 400f).gameObject.AddComponent<ItemDrop>(), "iconImage", itemBase.m_PullOut.image);
        Build.Set(itemBase, "m_AddButtonObject", Build.Button("Add", itemBase.transform, itemBase.AddSwitch).gameObject);
        Build.Fill(itemBase);
        Build.Button("Close", itemBase.transform, window.EndBase);
        Build.Set(window, "m_ScrollContents", content, "m_ItemBase", itemBase, "m_ItemViewAnim", list, "m_ItemBoostManager", boost,
            "m_ConfirmButton", Build.Button("Confirm", itemBase.transform, window.PondPullOutStart));
        return Build.Fill(window);
    }

    /// <summary> An item list entry prefab: its node with its texts, tapped (or, for a pump, dragged). </summary>
    static GameObject ItemNode<T>(string _name, System.Func<T, UnityEngine.Events.UnityAction> _tap) where T : MonoBehaviour
    {
        return Build.Prefab(_name, go =>
        {
            go.AddComponent<Image>();
            var node = Build.Fill(go.AddComponent<T>());
            if (_tap != null) { go.AddComponent<Button>().onClick.AddListener(_tap(node)); }
            else { go.AddComponent<ItemDrag>(); }
        });
    }

    /// <summary> A row of the item base: a button with the item's image, name, power and endurance. </summary>
    static ItemBase.ItemInfomation Info(string _name, ItemBase _base, UnityEngine.Events.UnityAction _tap)
    {
        var row = Build.Button(_name, _base.transform, _tap).transform;
        return new ItemBase.ItemInfomation { image = Build.Add<Image>("Image", row), name = Build.Text("Name", row),
                                             power = Build.Text("Power", row), endurance = Build.Text("Endurance", row) };
    }

    /// <summary>
    /// The photo windows: the new photo with its pond and date (save, close) shown after the shot,
    /// and the album page picker when the pond's album is full (overwrite, add a page, browse).
    /// </summary>
    static GameObject PhotoWindows()
    {
        var contribution = Build.Add<PhotoContribution>("PhotoContribution");
        var select = Build.Add<Animator>("PhotoSelectWindow").gameObject.AddComponent<PhotoSelectChange>();
        var uwa = select.gameObject.AddComponent<UtilWindowAnim>();
        Build.Fill(Build.Set(select, "m_UWA", uwa, "m_PhotoContribution", contribution,
            "m_Next", Build.Button("Next", select.transform, select.NextPicture).gameObject,
            "m_Prev", Build.Button("Prev", select.transform, select.PrevPicture).gameObject));
        Build.Button("Save", select.transform, select.SaveData);
        Build.Button("AddPage", select.transform, select.AddPagePopUp);
        Build.Fill(Build.Set(contribution, "m_UWA", uwa, "m_PhotoSelectChange", select));
        Build.Button("Save", contribution.transform, contribution.SaveData);
        Build.Button("Close", contribution.transform, contribution.CLoseWindow);
        contribution.gameObject.SetActive(false);
        return contribution.gameObject;
    }
}
