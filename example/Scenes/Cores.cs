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
        Data();
    }

    /// <summary> The cores that hold the game's data: weather tables, creature sheet, pond maps and the item catalogue. </summary>
    static void Data()
    {
        Build.Set(Build.Add<WeatherCore>("WeatherCore"), "m_WeatherData", Resources.Load<Entity_Weather>("Weather"),
            "m_TemperatureTable", Resources.Load<Entity_Table1>("TemperatureTable"), "m_WeatherCounterTable", Resources.Load<Entity_WeatherCounter>("WeatherCounter"));
        Build.Add<CollectionCore>("CollectionCore").m_ExcelData = Resources.Load<Entity_FishData>("CreatureTable");
        var pond = Build.Add<PondCore>("PondCore");
        pond.m_BigMapTable = new[] { Resources.Load<PondBigMapTable>("Pond/BigMap") };
        pond.m_MapTable = Resources.Load<PondMapTable>("Pond/Maps/Tokyo");
        var item = Build.Add<ItemCore>("ItemCore");
        item.m_FishPoint = Build.Sprite("FishPoint");
        item.m_Diamond = Build.Sprite("Diamond");
        // Made-up catalogue: name, power, durability, price (fish points).
        item.m_BatteryItems.Add(Item<BatteryItem>("battery", "乾電池", 1, 3, 100));
        item.m_BatteryItems.Add(Item<BatteryItem>("battery", "大容量バッテリー", 2, 5, 500));
        item.m_PullOutItems.Add(Item<PullOutItem>("pullOut", "手押しポンプ", 1, 1, 0));
        item.m_PullOutItems.Add(Item<PullOutItem>("pullOut", "小型ポンプ", 2, 2, 100));
        item.m_PullOutItems.Add(Item<PullOutItem>("pullOut", "中型ポンプ", 5, 3, 300));
        item.m_PullOutItems.Add(Item<PullOutItem>("pullOut", "大型ポンプ", 10, 3, 800));
        item.m_PullOutItems.Add(Item<PullOutItem>("pullOut", "特大ポンプ", 25, 5, 2000));
        item.m_TamoItems.Add(Item<CaptureItem>("capture", "たも網", 5, 1, 100));
        item.m_TamoItems.Add(Item<CaptureItem>("capture", "大たも網", 10, 1, 500));
        item.m_ToamiItems.Add(Build.Set(Item<CaptureItem>("capture", "投網", 8, 1, 800), "captureType", CaptureItem.CaptureType.Drag));
        item.m_ZibikiItems.Add(Build.Set(Item<CaptureItem>("capture", "地引網", 15, 1, 1500), "captureType", CaptureItem.CaptureType.UpDown));
        item.m_BoostItems.Add(Item<BoostItem>("boost", "延長タイマー", 15, 1, 300));
        item.m_BoostItems.Add(Item<BoostItem>("boost", "長時間タイマー", 30, 1, 800));
    }

    /// <summary> An item asset: its prefix's Sprite, Name, Power, Durability, Price and Detail fields (placeholder sprite named after it). </summary>
    static T Item<T>(string _prefix, string _name, int _power, int _durability, int _price) where T : ScriptableObject
    {
        return Build.Set(ScriptableObject.CreateInstance<T>(), _prefix + "Sprite", Build.Sprite(_name), _prefix + "Name", _name,
            _prefix + "Power", _power, _prefix + "Durability", _durability, _prefix + "Price", _price, _prefix + "Detail", _name + "（パワー" + _power + "）");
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
        FishPointShop(player, hud.transform);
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

    /// <summary> The HUD's diamond-to-fish-point exchange panel: opened from the HUD, one button per pack. </summary>
    static void FishPointShop(PlayerCore _player, Transform _hud)
    {
        var shop = _player.m_FishPointShop.gameObject.AddComponent<FishPointShop>();
        shop.m_FishPoint.AddRange(FishPointPacks);
        shop.m_DiaPrice.AddRange(FishPointPrices);
        for (int i = 0; i < FishPointPacks.Length; i++)
        {
            int n = i;
            Build.Button("Buy" + FishPointPacks[i], shop.transform, () => shop.BuyFishPoint(n));
        }
        Build.Button("Close", shop.transform, _player.CloseFishPointShop);
        Build.Button("FishPointShopButton", _hud, _player.OpenFishPointShop);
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
