/*
 * Drives the Pond scene after entering it from the map. A pump and boost set in the item window
 * drain the pond on its timer, and Earlier moves the saved timer back so that the next load or
 * tick counts those seconds as drained. Results are read from the cores, from host texts and from
 * scene objects. For drain tests, Enter, StartDrain and Earlier run in that order: the scene
 * first, then the pump and boost, then the time shift.
 */
using Object = UnityEngine.Object;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The Pond scene: draining on the pond's timer, items, treasures, photos and pond life. Time that
/// passes while the player is away is a timer date saved earlier, as a previous session leaves it.
/// </summary>
public class PondTests : GameTest
{
    /// <summary>
    /// Pond 1's name. The cores key its water, timer, pump use and album by it, and the map's
    /// button is pressed by it.
    /// </summary>
    const string Name = "はじまりの池";

    /// <summary>
    /// xUnit builds a new instance for each test, so before each one the empty Frick scene is
    /// registered if missing, letting the rescue load complete.
    /// </summary>
    public PondTests()
    {
        if (!Engine.HasScene("Frick")) { Engine.RegisterScene("Frick", () => { }); }
    }

    /// <summary> Picks the pond on the map and goes there. </summary>
    static Host Enter(Host _host)
    {
        _host.Execute("scene Map");
        _host.Execute("press " + Name);
        _host.Execute("tick 1.1");
        _host.Execute("press GoPond");
        _host.Execute("tick 0.2");
        return _host;
    }

    /// <summary> Moves the pond's timer back, as if the seconds had passed since its last update. </summary>
    static void Earlier(float _seconds)
    {
        // Rewrites the timer with its progress unchanged and its date moved back, so the next
        // update counts those seconds.
        var timer = TimeCore.Instance;
        timer.UpdateTimer(Name, timer.GetTimer(Name).AddSeconds(-_seconds), timer.GetProgress(Name));
    }

    /// <summary> Opens the item window with the drain button, sets the first pump in the list and starts with the free 2x boost. </summary>
    static void StartDrain(Host _host)
    {
        // Order matters: the window must be open (the tap at 100,100) before the pump is set, and
        // the boost's confirm popup must be closed with PushYes before the drain starts.
        _host.Execute("tap 100 100");
        _host.Execute("call PullOutNode SetItemBase");
        _host.Execute("call ItemWindow AddBoost");
        _host.Execute("call NormalPopUpWindow PushYes");
        _host.Execute("call ItemWindow PondPullOutStart");
    }

    static string Message()
    {
        // LastOrDefault gives the newest system message, or null when there is none.
        return Host.Texts().LastOrDefault(t => t.StartsWith("UiCore/SystemWindow(Clone)/Message: "));
    }

    /// <summary>
    /// Pump 0 with the free 2x boost drains at power 2 with endurance 15. Moving the timer 10
    /// seconds back gives 10 × 2 = 20 of 30 t, and 10 more would give 40 but stops at 30. Reaching
    /// 30 ends the drain, frees the pump and leads to the rescue.
    /// </summary>
    [Fact]
    public void DrainGoesOnWhileAwayAndEndsInTheRescueRound()
    {
        var host = Enter(Launch());
        ItemCore.Instance.AddItem(ItemCore.ItemType.PullOut, 0, 1);
        StartDrain(host);
        Assert.Equal(Name, ItemCore.Instance.GetPullOutItem("PULLOUT0").used);
        Assert.Equal(2, PondCore.Instance.GetTrapToralPower(Name));
        Assert.Equal(15, PondCore.Instance.GetTrapEnduranceTime(Name));

        Earlier(10f);
        host.Execute("scene Start");
        Enter(host);
        // 20 t drained leaves a level of 9 to 10, and the ratio 0.66 to 0.7 is about 20 / 30.
        Assert.Equal(20, PondCore.Instance.GetPondAmountWater(Name));
        Assert.InRange(Object.FindObjectOfType<Pond>().GetAmountWater(), 9f, 10f);
        Assert.InRange(PullOutWaterManager.Instance.GetNowPondAmount(), 0.66f, 0.7f);
        Assert.Equal(1, PondCore.Instance.GetLastPond());

        Earlier(10f);
        host.Execute("tick 2.5");
        // The amount stops at 30 and the pump is released.
        Assert.Equal(30, PondCore.Instance.GetPondAmountWater(Name));
        Assert.False(PondCore.Instance.CheckUsedPullOutItem(Name));
        Assert.Contains("PullOutComplateEffect/ComplateText: 水抜き完了!!", Host.Texts());
        // The splash shows on the empty water layer, at the data's place in it.
        var splash = GameObject.Find("WaterSprash(Clone)").transform;
        Assert.Same(Object.FindObjectOfType<EmptyShaderController>().transform, splash.parent);
        Assert.Equal(new Vector3(0f, -1f, 0f), splash.localPosition);
        // The hand pump lasts one drain.
        Assert.False(ES2.Exists("SData?tag=PULLOUT0"));

        // A tap at 400,100 on the drained pond loads the rescue for this pond, and the pond's save
        // flag is off afterwards.
        host.Execute("tap 400 100");
        Assert.Equal("Frick", SceneManager.GetActiveScene().name);
        Assert.Equal(Name, FrickCore.Instance.m_PondName);
        Assert.Contains(FrickCore.Instance.m_UniqueFrickObject, f => f.createCreatureId == "NA001");
        Assert.False(PondCore.Instance.GetIsSavePond());
    }

    /// <summary>
    /// Without a pump the start is refused. Pump 1 shows 15 seconds, which the free boost halves to
    /// 7.5, shown as 08. A second boost in the same session is refused. On later windows the ad
    /// gives 2x, and after that comes the paid option, whose button starts disabled. Price 0 fails
    /// with no points, and price 1 takes 5000 of 6000.
    /// </summary>
    [Fact]
    public void ItemWindowAsksForAPumpAndGivesTheSpeedBoostFreeThenByAdThenByPoints()
    {
        var host = Enter(Launch());
        ItemCore.Instance.AddItem(ItemCore.ItemType.PullOut, 1, 1);
        host.Execute("tap 100 100");
        // A drag that begins on nothing drops nothing on the pump slot.
        host.Execute("drag 375 900 600 400");
        host.Execute("call ItemWindow PondPullOutStart");
        Assert.Contains("水抜きアイテムが設定されていません", Message());
        host.Execute("call NormalPopUpWindow PushYes");

        var boost = Object.FindObjectOfType<ItemBoost>().transform;
        var boostButton = (UnityEngine.UI.Button)Build.Get(boost.GetComponent<ItemBoost>(), "m_BoostButton");
        host.Execute("call PullOutNode SetItemBase");
        Assert.Contains("ItemWindow/ItemBase/PullOut/Power: 15秒", Host.Texts());
        host.Execute("call ItemWindow CallBoostUI");
        Assert.True(boost.Find("Free").gameObject.activeSelf);
        host.Execute("call ItemWindow AddBoost");
        host.Execute("call NormalPopUpWindow PushYes");
        Assert.Contains("ItemWindow/ItemBase/PullOut/Power: 08秒", Host.Texts());
        host.Execute("tick 0.6");
        host.Execute("call ItemWindow CallBoostUI");
        Assert.Contains("これ以上早くできません。", Message());
        host.Execute("call NormalPopUpWindow PushYes");

        // Next visit: the ad is ready again (the free use counts two hours back), then an hour's wait.
        host.Execute("call ItemWindow EndBase");
        host.Execute("tick 1");
        host.Execute("tap 100 100");
        host.Execute("call ItemWindow CallBoostUI");
        Assert.True(boost.Find("Ad").gameObject.activeSelf);
        host.Execute("call ItemWindow AddBoost");
        host.Execute("call NormalPopUpWindow PushYes");
        host.Execute("tick 0.2");
        Assert.Equal(2, ItemWindow.main.GetBoostMagnification());
        host.Execute("call NormalPopUpWindow PushYes");
        host.Execute("call ItemWindow EndBase");
        host.Execute("tick 1");
        host.Execute("tap 100 100");
        host.Execute("call ItemWindow CallBoostUI");
        Assert.True(boost.Find("Point").gameObject.activeSelf);
        Assert.False(boostButton.interactable);

        host.Execute("call ItemWindow SetBoostPrice 0");
        Assert.Contains("ポイントが足りません", Message());
        host.Execute("call NormalPopUpWindow PushYes");
        PlayerCore.Instance.AddFishPoint(6000);
        host.Execute("call ItemWindow SetBoostPrice 1");
        host.Execute("call NormalPopUpWindow PushYes");
        host.Execute("call PullOutNode SetItemBase");
        host.Execute("call ItemWindow PondPullOutStart");
        Assert.Equal(1000, PlayerCore.Instance.GetFishPoint());
        Assert.Equal(6, PondCore.Instance.GetTrapToralPower(Name));
        // No recorded exception may come from ItemDrop, including the drag that began on nothing.
        Assert.DoesNotContain(Engine.Exceptions, e => e.StackTrace.Contains("ItemDrop"));
    }

    /// <summary>
    /// Two of pump 1 show as one ×2 row, and a battery at endurance 0 shows 故障 and cannot be
    /// pressed. Setting and starting a pump drops its row to ×1. After 100 seconds PULLOUT0 has
    /// endurance 1 and no pond in use, and DebugReset sets the drained amount to 0 and brings back
    /// the ×2 row.
    /// </summary>
    [Fact]
    public void ItemListsGroupPumpsHideTheOneInUseAndWearItOut()
    {
        var host = Enter(Launch());
        var items = ItemCore.Instance;
        items.AddItem(ItemCore.ItemType.PullOut, 1, 2);
        items.AddItem(ItemCore.ItemType.PullOut, 0, 1);
        items.AddItem(ItemCore.ItemType.Battery, 0, 2);
        items.UpdateItemEndurance("BATTERY1", 0);
        host.Execute("tap 100 100");
        Assert.Contains("ItemWindow/ItemView/ItemContent/PullOutNode(Clone)/ItemCountText: ×2", Host.Texts());
        host.Execute("call ItemWindow CallBatteryUI");
        var batteries = Object.FindObjectsOfType<BatteryNode>();
        Assert.Equal(new[] { "100%", "故障" }, batteries.Select(b => b.m_EnduranceText.text));
        Assert.Equal(new[] { true, false }, batteries.Select(b => b.GetComponent<UnityEngine.UI.Button>().interactable));
        host.Execute("call BatteryNode SetItemBase");
        Assert.Contains("ItemWindow/ItemBase/Battery1/Name: 乾電池", Host.Texts());
        host.Execute("tick 1");

        host.Execute("call PullOutNode SetItemBase");
        host.Execute("call ItemWindow PondPullOutStart");
        host.Execute("call ItemContent ClearContents");
        host.Execute("call ItemContent CreateAllPullOut");
        Assert.Contains("ItemWindow/ItemView/ItemContent/PullOutNode(Clone)/ItemCountText: ×1", Host.Texts());

        Earlier(100f);
        host.Execute("tick 1");
        var pump = items.GetPullOutItem("PULLOUT0");
        Assert.Equal(1, pump.endurance);
        Assert.Equal(string.Empty, pump.used);
        host.Execute("call PondManager DebugReset");
        host.Execute("tap 100 100");
        Assert.Contains("ItemWindow/ItemView/ItemContent/PullOutNode(Clone)/ItemCountText: ×2", Host.Texts());
        Assert.Equal(0, PondCore.Instance.GetPondAmountWater(Name));
    }

    /// <summary>
    /// Treasures stay hidden until the water falls. Their layout is kept for the pond, and a tap
    /// pays 300 fish points and hides the treasure. Once all are taken, a reload draws a new set.
    /// </summary>
    [Fact]
    public void TreasuresAppearAsTheWaterFallsAndATapGivesTheReward()
    {
        var host = Enter(Launch());
        Assert.All(Object.FindObjectsOfType<Treasure>(), t => Assert.False(t.gameObject.activeSelf));
        ItemCore.Instance.AddItem(ItemCore.ItemType.PullOut, 0, 1);
        StartDrain(host);
        // 28 of 30 t drained: past every area's step, and not empty, so the map goes to the pond again.
        Earlier(14f);
        host.Execute("tick 3");
        var shown = Shown();
        Assert.NotEmpty(shown);

        // The layout is kept for the pond: the same treasures are there on return.
        host.Execute("scene Start");
        Enter(host);
        host.Execute("tick 1");
        Assert.Equal(shown.Select(t => t.transform.position), Shown().Select(t => t.transform.position));
        var treasure = Shown()[0];
        // The treasure's world position is turned into screen coordinates so that the tap command
        // hits it.
        var at = Camera.main.WorldToScreenPoint(treasure.transform.position);
        host.Execute("tap " + at.x + " " + at.y);
        Assert.Equal(300, PlayerCore.Instance.GetFishPoint());
        Assert.Contains("ItemEffect/ItemName: 300フィッシュポイント", Host.Texts());
        Assert.False(treasure.gameObject.activeSelf);

        // With every treasure taken, the next visit lays out new ones (all four at a rate of 100),
        // shown at once on the drained pond.
        foreach (var t in Shown())
        {
            at = Camera.main.WorldToScreenPoint(t.transform.position);
            host.Execute("tap " + at.x + " " + at.y);
        }
        Assert.Empty(Shown());
        // The handler runs on each later scene load and sets every TreasureManager's
        // m_addAppearRate to 100, so it takes effect in the reload below.
        SceneManager.sceneLoaded += (_scene, _mode) => { foreach (var m in Object.FindObjectsOfType<TreasureManager>()) { Build.Set(m, "m_addAppearRate", 100); } };
        host.Execute("call PondCore LoadSceneChange 1");
        host.Execute("tick 1");
        Assert.Equal(4, Shown().Count);
    }

    /// <summary>
    /// Keeps only treasures whose own active flag is set.
    /// </summary>
    static System.Collections.Generic.List<Treasure> Shown()
    {
        return Build.All<Treasure>().Where(t => t.gameObject.activeSelf).ToList();
    }

    /// <summary>
    /// A first photo fills page 1 with the pond name and its prefecture. The album holds one page,
    /// so a later save needs page 1 overwritten, which sets its capture date to m_SetDateTime, or a
    /// new page bought. Buying is refused without diamonds; with 10 diamonds it adds page 2 and
    /// spends all 10.
    /// </summary>
    [Fact]
    public void PhotosGoToThePondsAlbumThenOverwriteOrAddAPage()
    {
        var host = Enter(Launch());
        // The tap at 250,100 leads, after two seconds, to the contribution window for this pond.
        host.Execute("tap 250 100");
        host.Execute("tick 2");
        Assert.Contains("PhotoContribution/PondName: " + Name, Host.Texts());
        host.Execute("call PhotoContribution SaveData");
        Assert.True(DiaryCore.Instance.CheckDiary(Name, 1));
        Assert.Equal(Name + " / 東京都", DiaryCore.Instance.GetDiaryPage(Name, 1).m_Comment);

        // Full album: a picked page is overwritten, or a page is added for diamonds.
        TakePhotoIntoFullAlbum(host);
        Assert.Contains("PhotoSelectWindow/SelectPageNumber: 1/1", Host.Texts());
        host.Execute("call PhotoSelectChange SaveData");
        Assert.Equal(DiaryCore.Instance.m_SetDateTime, DiaryCore.Instance.GetDiaryPage(Name, 1).m_CaptureDate);
        TakePhotoIntoFullAlbum(host);
        host.Execute("call PhotoSelectChange AddPagePopUp");
        Assert.Contains("ダイヤが足りません", Message());
        host.Execute("call NormalPopUpWindow PushYes");
        AppC.ItemStore.AddItemCount("diamond", 10);
        host.Execute("call PhotoSelectChange AddPagePopUp");
        host.Execute("call NormalPopUpWindow PushYes");
        Assert.Equal(2, PlayerCore.Instance.GetPictureMaxHolder(Name));
        Assert.Equal(0, PlayerCore.Instance.GetDiamond());
        Assert.True(DiaryCore.Instance.CheckDiary(Name, 2));
    }

    /// <summary>
    /// Tries to save another photo into the one-page album, checks the refusal and closes its
    /// popup, leaving the page selection window open.
    /// </summary>
    static void TakePhotoIntoFullAlbum(Host _host)
    {
        _host.Execute("tap 250 100");
        _host.Execute("tick 2");
        _host.Execute("call PhotoContribution SaveData");
        Assert.Contains("これ以上写真を保存できません", Message());
        _host.Execute("call NormalPopUpWindow PushYes");
    }

    /// <summary>
    /// Fish react to taps, sounds and sky follow the weather and the time state, the pond UI hides
    /// again after six seconds, and SetWeather switches the weather objects.
    /// </summary>
    [Fact]
    public void PondLifeFollowsTheWeatherTimeAndTaps()
    {
        var host = Enter(Launch());
        Assert.Same(Object.FindObjectOfType<ObjectEventManager>(), ObjectEventManager.Instance);
        // A tapped fish flees, then swims on at its speed; tapped again while fleeing, it still fades in
        // (the spawner switched off, so that it is not sent back in meanwhile).
        host.Execute("tick 0.5");
        FishSpawnerRect.Instance.Active(true);
        var fish = Build.All<FishMoveRect>().First(f => f.gameObject.activeInHierarchy);
        var speed = fish.m_speed;
        // The tap point is one unit to the fish's left; the second tap comes 0.1 seconds later,
        // while the fish is still fleeing.
        fish.TapReaction(fish.transform.position - Vector3.right);
        host.Execute("tick 0.1");
        fish.TapReaction(fish.transform.position - Vector3.right);
        var scale = fish.transform.localScale;
        host.Execute("tick 1");
        // The speed is back to its value before the taps, to three decimals, while the scale has
        // changed since the second tap.
        Assert.Equal(speed, fish.m_speed, 3);
        Assert.NotEqual(scale, fish.transform.localScale);
        var weather = WeatherCore.Instance.GetNowWeather(WeatherCore.Prefecture.Tokyo);
        var loops = Build.All<AudioSource>().Where(s => s.isPlaying && s.loop).Select(s => s.clip.name).ToList();
        Assert.Contains("WaterMedium", loops);
        // A Rain clip loops only in Rain, HarvyRain or Storm weather.
        Assert.Equal(weather == Weather.Rain || weather == Weather.HarvyRain || weather == Weather.Storm, loops.Any(c => c.StartsWith("Rain")));
        var state = CurrentDateProvider.Instance.CurrentTimeState;
        // The sky sprite is "Sky" plus the time state's name, except that Moring gives
        // "SkyMorning".
        Assert.Equal("Sky" + (state == TimeState.Moring ? "Morning" : state.ToString()), GameObject.Find("Sky").GetComponent<UnityEngine.UI.Image>().sprite.name);
        host.Execute("tick 12");
        // Within 12 seconds, some clip whose name starts with "Bird", or "Frog", has played.
        Assert.Contains(Build.All<AudioSource>().SelectMany(s => s.Played), c => c.StartsWith("Bird") || c == "Frog");
        Assert.Contains("PondNameUI/PondName: " + Name, Host.Texts());

        var ui = Object.FindObjectOfType<PondUIControl>().GetComponent<Animator>();
        // A tap at 10,10 sets the UI's IsPlay, and six seconds later it is off again.
        host.Execute("tap 10 10");
        Assert.True(ui.GetBool("IsPlay"));
        host.Execute("tick 6");
        Assert.False(ui.GetBool("IsPlay"));

        // SetWeather 2 turns on the Rain object and turns off the Sun child. Sun is reached
        // through transform.Find because GameObject.Find skips inactive objects.
        host.Execute("call PondViewManager SetWeather 2");
        Assert.True(GameObject.Find("Rain").activeSelf);
        Assert.False(GameObject.Find("PondViewManager").transform.Find("Sun").gameObject.activeSelf);

        // The tap at 650,1250 leaves the pond's save flag off.
        host.Execute("tap 650 1250");
        Assert.False(PondCore.Instance.GetIsSavePond());
    }
}
