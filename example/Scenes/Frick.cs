using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary> The rescue round (scene Frick): preparation window, spawner, nets, effects and the result board. </summary>
    static void Frick() { FrickRound(false, false); }

    /// <summary> The tutorial's rescue round: the same scene, its manager marked as the tutorial, with the tutorial. </summary>
    static void TutorialFrick1() { TutorialRound(FrickRound(true, false)); }

    /// <summary> The debug round: the same scene, its manager marked as the test scene, with the all-creatures button and the creature viewer. </summary>
    static void FrickPlayTest()
    {
        FrickRound(false, true);
        var debug = Build.Add<DebugTestScene>("DebugTestScene");
        Build.Button("AllFishButton", debug.transform, debug.AddDebugFish);
        FishViewer();
    }

    /// <summary>
    /// The round's roots in the order their Awake needs (the spawner before the manager). UI sits on an
    /// overlay canvas at the origin, so its positions are screen pixels: the net list at (150, 250),
    /// the drop slot at (600, 250), the start button at (375, 100), the present boxes along y 1250.
    /// </summary>
    static FrickManager FrickRound(bool _tutorial, bool _test)
    {
        Cores();
        MainCamera();
        Build.Add<EventSystem>("EventSystem");
        var ui = Build.Add<Canvas>("FrickCanvas");
        ui.gameObject.AddComponent<RectTransform>();
        var creature = CreaturePrefab();

        var spawner = Build.Add<FishSpawner>("FishSpawner");
        spawner.fishPrefab = creature;
        spawner.m_firstCreateSize = 16;
        spawner.m_FishAddLimit = 6f;
        spawner.m_centerArea = Area("CenterArea", spawner.transform, 0f, -2f, 2f);
        spawner.m_spawnAreas = new List<LineArea> { Area("LeftArea", spawner.transform, -3.5f, -3f, 3f), Area("RightArea", spawner.transform, 3.5f, -3f, 3f) };
        var pool = Build.Add<BoxCollider2D>("Pool");
        pool.tag = "Pool";
        pool.isTrigger = true;
        pool.size = new Vector2(6f, 1.2f);
        pool.transform.position = new Vector3(0f, -4.2f, 0f);

        Nets();
        Effects(ui.transform);
        var window = Window(ui.transform);

        var manager = Build.Add<FrickManager>("FrickManager");
        var timer = Build.Text("FrickTimer", ui.transform).gameObject.AddComponent<FrickTimer>();
        Build.Fill(timer);
        var charAnim = Build.Fill(Build.Add<FrickCharAnimation>("FrickCharAnimation", ui.transform));
        // Each pop-up animator's clip ends with the FrickCharControl End event.
        for (int i = 1; i <= 2; i++)
        {
            charAnim.m_CharAnimations.Add(Build.Add<Animator>("CharAnimation" + i, charAnim.transform));
            Build.Set(charAnim.m_CharAnimations[i - 1].gameObject.AddComponent<FrickCharControl>(), "m_ParentControl", charAnim);
        }
        var comment = Build.Add<FrickCommemt>("FrickComment", ui.transform);
        comment.m_CommentFlame = Build.Text("CommentFlame", comment.transform);
        Build.Set(comment, "m_CommentInterval", 0.05f);
        var board = ResultBoard(ui.transform);
        board.SetActive(false);
        manager.m_CreatureObject = creature;
        manager.m_FrickTimer = timer;
        manager.m_FrickComment = comment;
        manager.m_FrickCharAnimation = charAnim;
        manager.m_IsTutorial = _tutorial;
        Build.Fill(Build.Set(manager, "m_FrickFishPoint", Build.Text("FrickFishPoint", ui.transform).gameObject.AddComponent<FrickFishPointText>(),
            "m_ResultObject", board, "m_FeverLimitCount", 30, "m_IsTestScene", _test));
        window.m_ItemWindowCanvas = ui;
        return manager;
    }

    /// <summary> A line along y at one x, between two points (LineArea takes x from its max point). </summary>
    static LineArea Area(string _name, Transform _parent, float _x, float _minY, float _maxY)
    {
        var area = Build.Add<LineArea>(_name, _parent);
        area.m_minLimitPoint = Build.Go("Min", area.transform).transform;
        area.m_minLimitPoint.position = new Vector3(_x, _minY, 0f);
        area.m_maxLimitPoint = Build.Go("Max", area.transform).transform;
        area.m_maxLimitPoint.position = new Vector3(_x, _maxY, 0f);
        return area;
    }

    /// <summary> A UI component placed at a screen point with a size (overlay canvas: canvas units are pixels). </summary>
    static T Ui<T>(T _component, float _x, float _y, float _width = 100f, float _height = 100f) where T : Component
    {
        var rect = _component.gameObject.AddComponent<RectTransform>();
        rect.position = new Vector3(_x, _y, 0f);
        rect.sizeDelta = new Vector2(_width, _height);
        return _component;
    }

    /// <summary>
    /// The creature prefab: shadow sprite, trigger box, body, FishMove with its animator, effects,
    /// rare and new marks and the eight shadow animations, and FrickObject with its get animations.
    /// </summary>
    static GameObject CreaturePrefab()
    {
        return Build.Prefab("Creature", go =>
        {
            go.tag = "Fish";
            var shadow = go.AddComponent<SpriteRenderer>();
            go.AddComponent<Rigidbody2D>();
            go.AddComponent<BoxCollider2D>().isTrigger = true;
            var move = go.AddComponent<FishMove>();
            var rare = new[] { Build.Add<ParticleSystem>("Rare2", go.transform).gameObject, Build.Add<ParticleSystem>("Rare3", go.transform).gameObject };
            var shadows = new List<RuntimeAnimatorController>();
            foreach (var type in System.Enum.GetNames(typeof(ShadowType))) { shadows.Add(new RuntimeAnimatorController { name = type }); }
            Build.Fill(Build.Set(move, "m_Spriterenderer", new[] { shadow }, "m_StatusIcon", new[] { Build.Add<ParticleSystem>("StatusIcon", go.transform) },
                "m_FishRare", rare, "m_NewObject", Build.Add<ParticleSystem>("New", go.transform).gameObject, "m_RuntimeAnim", shadows));
            Build.Fill(go.AddComponent<FrickObject>());
        });
    }

    /// <summary>
    /// The action controller and its nets, per ActionControll's lists: [tap kind] the swinging net
    /// (auto) and the dragged net that drops into the pool (manual), [drag kind] the cast net,
    /// [up-down kind] the seine; one pad per kind.
    /// </summary>
    static void Nets()
    {
        var action = Build.Add<ActionControll>("ActionControll");
        var pads = new GameObject[3];
        for (int i = 0; i < 3; i++) { pads[i] = Ui(Build.Add<SimpleTouchController>("Pad" + i, action.transform), 375f, 300f, 300f, 300f).gameObject; }
        var tamo = Build.Prefab("Tamo", go =>
        {
            go.AddComponent<SpriteRenderer>().sprite = Build.Sprite("Tamo0");
            Trigger(go.AddComponent<BoxCollider2D>(), 1.4f, 1.4f);
            Build.Fill(Build.Set(go.AddComponent<ActionTamo>(), "m_TamoSprites", new List<Sprite> { Build.Sprite("Tamo0"), Build.Sprite("Tamo1"), Build.Sprite("Tamo2") },
                "m_SwingSprite", Build.Sprite("TamoSwing")));
        });
        var tamoSecond = Build.Prefab("Tamo_Second", go =>
        {
            go.AddComponent<SpriteRenderer>().sprite = Build.Sprite("Tamo0");
            Trigger(go.AddComponent<BoxCollider2D>(), 1.4f, 1.4f);
            Build.Fill(go.AddComponent<ActionTamo_Second>());
        });
        var toami = Build.Prefab("Toami", go =>
        {
            go.AddComponent<SpriteRenderer>().sprite = Build.Sprite("Toami");
            Trigger(go.AddComponent<CapsuleCollider2D>(), 2.5f, 2.5f);
            go.AddComponent<LineRenderer>();
            Build.Fill(Build.Set(go.AddComponent<ActionToami>(), "m_CursolSprite", Build.Sprite("ToamiCursor"), "m_ToamiAnim", Build.Add<ToamiAnimation>("ToamiAnim", go.transform)));
        });
        var zibiki = Build.Prefab("Zibiki", go =>
        {
            var net = go.AddComponent<PolygonCollider2D>();
            net.isTrigger = true;
            net.points = new[] { new Vector2(-3f, -0.4f), new Vector2(3f, -0.4f), new Vector2(3f, 0.4f), new Vector2(-3f, 0.4f) };
            Build.Fill(Build.Set(go.AddComponent<ActionZibikiami>(), "m_Polygon", net, "m_ZibikiAnim", Build.Add<ZibikiAnimation>("ZibikiAnim", go.transform)));
        });
        Build.Fill(Build.Set(action, "m_ActionController", pads, "m_CreateObject", new List<ActionControll.CreateList> {
            new ActionControll.CreateList(new List<GameObject> { tamo, tamoSecond }),
            new ActionControll.CreateList(new List<GameObject> { toami, toami }),
            new ActionControll.CreateList(new List<GameObject> { zibiki, zibiki }) }));
    }

    static void Trigger(Collider2D _collider, float _width, float _height)
    {
        _collider.isTrigger = true;
        var box = _collider as BoxCollider2D;
        if (box != null) { box.size = new Vector2(_width, _height); }
        else { ((CapsuleCollider2D)_collider).size = new Vector2(_width, _height); }
    }

    /// <summary>
    /// The round's effects and gauges: countdown, catch queue, combo and get notices, particles,
    /// points, coins, warning and boss UI, side alerts, waiting gauge, time-up count, end banner.
    /// </summary>
    static void Effects(Transform _ui)
    {
        Build.Fill(Build.Add<Animator>("ReadyEffect", _ui).gameObject.AddComponent<ReadyEffect>());
        Build.Set(Build.Add<CaptureEffect>("CaptureEffect"), "m_CaptureCreatureObject", Build.Prefab("CaptureCreature", go =>
        {
            go.AddComponent<SpriteRenderer>();
            Build.Fill(go.AddComponent<CaptureCreature>());
        }));
        var get = Build.Add<GetEffectContent>("GetEffectContent", _ui);
        Build.Fill(Build.Set(get, "m_GetEffectPrefab", Build.Prefab("GetEffectNode", go =>
        {
            go.AddComponent<Animator>();
            go.AddComponent<RectTransform>();
            Build.Fill(go.AddComponent<GetEffectNode>());
        }), "m_EventContent", Build.Fill(Build.Add<GetEventContentNode>("EventContent", get.transform)), "m_ComboEffects", new[] { Build.Go("ComboMax", get.transform) },
            "m_ComboLimitTime", 3f, "m_GetEffectMaxCreateCount", 5, "m_GetEffectInterval", 5));
        var particles = new List<ParticleSystem>();
        foreach (var type in System.Enum.GetNames(typeof(FrickEffectManager.ParticleType))) { particles.Add(Build.Add<ParticleSystem>(type)); }
        Build.Set(Build.Add<FrickEffectManager>("FrickEffectManager"), "m_Particles", particles.ToArray());
        Build.Set(Build.Add<FrickCharaEffectManager>("FrickCharaEffectManager"), "m_MaxCharaEffectCount", 10, "m_CharaEffectPrefab",
            Build.Prefab("CharaEffect", go => { go.AddComponent<Text>(); go.AddComponent<FrickCharaEffect>(); }));
        Build.Set(Build.Add<CoinEffect>("CoinEffect", _ui), "m_CoinObject", Build.Prefab("Coin", go =>
        {
            go.AddComponent<Animator>();
            Build.Fill(go.AddComponent<CoinContent>());
        }));
        Build.Fill(Build.Set(Build.Add<GetParticleManager>("GetParticleManager"), "m_GetParticle", Build.Prefab("GetParticle", go => go.AddComponent<GetParticlePrefab>())));
        Build.Add<GetSizeScale>("GetSizeScale", _ui);
        var shadows = new List<RuntimeAnimatorController>();
        foreach (var type in System.Enum.GetNames(typeof(ShadowType))) { shadows.Add(new RuntimeAnimatorController { name = "Boss" + type }); }
        Build.Fill(Build.Set(Build.Add<Animator>("WarningEffect", _ui).gameObject.AddComponent<WarningEffect>(), "m_BossAnimation", shadows));
        var info = Build.Add<Animator>("GameInfoUI", _ui).gameObject.AddComponent<GameInfoUI>();
        var health = Build.Add<Slider>("BossHealthGauge", info.transform);
        health.targetGraphic = Build.Add<Image>("HealthFill", health.transform);
        Build.Fill(Build.Set(info, "m_BossHealthGauge", health));
        Build.Add<Animator>("BossIcon", _ui).gameObject.AddComponent<BossIcon>();
        var alert = Build.Add<AlertEffect>("AlertEffect", _ui);
        for (int i = 0; i < 4; i++) { Build.Fill(Build.Add<AlertObject>("Alert" + i, alert.transform)); }
        Build.Fill(Build.Add<WaitingEffect>("WaitingEffect", _ui));
        Build.Fill(Build.Add<TimeUpEffect>("TimeUpEffect", _ui));
        Build.Fill(Build.Add<Animator>("PullOutComplateEffect", _ui).gameObject.AddComponent<PullOutComplateEffect>());
    }

    /// <summary>
    /// The preparation window: the owned-net list (its node prefabs), the drop slot, the pond and
    /// gear panel, the time-extension view, the present boxes, and the start, open and back buttons.
    /// </summary>
    static FrickWindow Window(Transform _ui)
    {
        var window = Build.Add<FrickWindow>("FrickWindow", _ui);
        var content = Ui(Build.Add<ItemContent>("ItemContent", window.transform), 150f, 250f);
        content.m_CaptureContents = Build.Prefab("CaptureNode", go => CaptureNode(go));
        content.m_BoostContents = Build.Prefab("BoostNode", go =>
        {
            go.AddComponent<Image>();
            var node = go.AddComponent<BoostNode>();
            go.AddComponent<Button>().onClick.AddListener(node.SetFrickBase);
            Build.Fill(node);
        });
        content.m_NoneContents = Build.Go("NoneContents", window.transform);
        window.m_ScrollContents = content;
        var drop = Ui(Build.Add<Image>("ItemDrop", window.transform), 600f, 250f, 150f, 150f).gameObject.AddComponent<ItemDrop>();
        drop.iconImage = drop.GetComponent<Image>();

        var frickBase = Build.Add<FrickBase>("FrickBase", window.transform);
        frickBase.m_PondName = Build.Text("PondName", frickBase.transform);
        frickBase.m_Capture = Info("Capture", frickBase.transform);
        frickBase.m_Boost = Info("Boost", frickBase.transform);
        Build.Set(frickBase, "m_AddButton", Build.Button("AddButton", frickBase.transform, frickBase.AddSwitch).gameObject);
        window.m_FrickBase = Build.Fill(frickBase);

        var boost = Build.Add<ItemBoost>("ItemBoost", window.transform);
        Build.Set(boost, "m_BoostButton", Build.Button("BoostButton", boost.transform, window.AddBoost), "m_BoostType", new List<GameObject> {
            Build.Go("Free", boost.transform), Build.Go("Movie", boost.transform), Build.Button("PointButton", boost.transform, () => window.SetBoostPrice(0)).gameObject });
        window.m_ItemBoostManager = boost;
        Build.Set(window, "m_ComfirmButton", Ui(Build.Button("StartButton", window.transform, window.PondFrickStart), 375f, 100f, 200f, 100f));
        Build.Button("CaptureButton", window.transform, window.CallCaptureUI);
        Build.Button("TimeButton", window.transform, window.CallBoostUI);
        Build.Button("BackButton", window.transform, window.BackHouti);
        Build.Fill(window);

        var box = Build.Add<ExtraItemBox>("ExtraItemBox", window.transform);
        Build.Set(box, "m_RandomItem", new List<CaptureItem> { ItemCore.Instance.m_TamoItems[1], ItemCore.Instance.m_ToamiItems[0], ItemCore.Instance.m_ZibikiItems[0] });
        for (int i = 0; i < 3; i++)
        {
            var present = Ui(Build.Add<Image>("Present" + i, box.transform), 150f + 225f * i, 1250f, 150f, 150f).gameObject.AddComponent<ExtraItem>();
            present.gameObject.AddComponent<Button>().onClick.AddListener(present.TapPresent);
            var node = Build.Go("PresentNode", present.transform);
            CaptureNode(node);
            Ui(node.GetComponent<Image>(), 150f + 225f * i, 1250f, 150f, 150f);
            node.SetActive(false);
            Build.Set(present, "m_CaptureNode", node.GetComponent<CaptureNode>());
        }
        return window;
    }

    /// <summary> A net node: its image (dragged onto the slot), the node that equips it (also by a click) and its texts. </summary>
    static void CaptureNode(GameObject _go)
    {
        _go.AddComponent<Image>();
        _go.AddComponent<ItemDrag>();
        var node = _go.AddComponent<CaptureNode>();
        _go.AddComponent<Button>().onClick.AddListener(node.SetItemBase);
        Build.Fill(node);
    }

    /// <summary> One gear panel of FrickBase: image, name, power, endurance and net kind. </summary>
    static FrickBase.ItemInfomation Info(string _name, Transform _parent)
    {
        var panel = Build.Go(_name, _parent).transform;
        return new FrickBase.ItemInfomation { image = Build.Add<Image>("Image", panel), name = Build.Text("Name", panel), power = Build.Text("Power", panel),
            endurance = Build.Text("Endurance", panel), captureType = Build.Text("CaptureType", panel) };
    }
}
