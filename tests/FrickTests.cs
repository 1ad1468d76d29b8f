using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary> The rescue round (preparing, playing, ending), its result, and the tutorial and debug rounds. </summary>
public class FrickTests : GameTest
{
    /// <summary>
    /// Gives the player the nets (kind, catalogue index), then sets FrickCore and PondCore for a
    /// drained pond as the map does (MapPondContents.SetFrickData) and goes to the round as
    /// MapPond.ChangeScene does; the window comes up 2.5 s after the scene loads.
    /// </summary>
    Host Round(string _pond, int _phase, params CaptureItem.CaptureType[] _nets)
    {
        var host = Object.FindObjectOfType<SceneCore>() == null ? Launch() : new Host(TextWriter.Null);
        PlayerCore.Instance.SetTutorialFase(_phase);
        foreach (var net in _nets) { ItemCore.Instance.AddItem(ItemCore.ItemType.Capture, 0, 1, net); }
        var pond = PondCore.Instance.GetPondData(_pond);
        var weather = WeatherCore.Instance.GetNowWeather(pond.prefecture);
        var creatures = CollectionCore.Instance.GetCreatureCollectionDataList(pond.longitude, pond.latitude, pond.prefecture, WeatherCore.Instance.GetNowTemperature(pond.prefecture), weather);
        FrickCore.Instance.SetFrickData(creatures.Select(c => new FrickCore.FrickData(c.collectionNumber, c.collectionAppers)).ToList());
        FrickCore.Instance.m_PondRank = pond.pondRank;
        FrickCore.Instance.SetUniqueData(pond.m_FrickDataList);
        FrickCore.Instance.SetBossUniqueData(pond.m_BossDataList);
        FrickCore.Instance.SetWeather(weather);
        FrickCore.Instance.m_PondName = PondCore.Instance.m_SetPondName = pond.name;
        FrickCore.Instance.SetBossData(pond.bossRound);
        PondCore.Instance.StartFrickGame();
        host.Execute("tick 3");
        return host;
    }

    /// <summary> Drags the listed net onto the slot, starts, and plays the countdown's animation events. </summary>
    static void Start(Host _host, bool _choose = true)
    {
        if (_choose) { _host.Execute("drag 150 250 600 250"); }
        _host.Execute("call FrickWindow PondFrickStart");
        foreach (var step in new[] { "CountThree", "CountTwo", "CountOne", "ChangeStartFont", "StartEffectEnd" }) { _host.Execute("call ReadyEffect " + step); }
        _host.Execute("tick 1");
    }

    static List<FishMove> Swimming()
    {
        return Build.All<FishMove>().Where(f => f.gameObject.activeInHierarchy && !f.GetCatchStutas()).ToList();
    }

    /// <summary> Screen point of a creature that swims inside the pond clear of the window's controls, offset by the net's reach. </summary>
    static Vector3 Aim(float _reach)
    {
        var fish = Swimming().First(f => Mathf.Abs(f.transform.position.x) < 2.3f && f.transform.position.y > -1.5f && f.transform.position.y < 3f);
        return Camera.main.WorldToScreenPoint(fish.transform.position + new Vector3(0f, _reach, 0f));
    }

    static string P(Vector3 _screen)
    {
        return ((int)_screen.x).ToString(CultureInfo.InvariantCulture) + " " + ((int)_screen.y).ToString(CultureInfo.InvariantCulture);
    }

    static string Text(string _path)
    {
        return Host.Texts().Where(t => t.StartsWith(_path + ": ")).Select(t => t.Substring(_path.Length + 2)).LastOrDefault();
    }

    static void Placeholder(string _scene)
    {
        if (!Engine.HasScene(_scene)) { Engine.RegisterScene(_scene, () => { }); }
    }

    [Fact]
    public void ANetDroppedOnTheSlotIsEquippedAndTheRoundStartsWithItsKindAndPower()
    {
        var host = Round("PondData1", 5, CaptureItem.CaptureType.Drag);
        Assert.Equal("投網", Text("FrickCanvas/FrickWindow/ItemContent/CaptureNode(Clone)/NameTexts"));
        Assert.True(Object.FindObjectOfType<FrickWindow>().m_ItemBaseAnim.GetBool("BaseStart"));
        // A drag that begins on nothing drops nothing on the slot.
        host.Execute("drag 375 700 600 250");
        Assert.Equal("", FrickWindow.main.m_FrickItem);
        host.Execute("drag 150 250 600 250");
        Assert.Equal("投網", Text("FrickCanvas/FrickWindow/FrickBase/Capture/Name"));
        Assert.Equal("投網", Text("FrickCanvas/FrickWindow/FrickBase/Capture/CaptureType"));
        Assert.Equal("CAPTURE0", FrickWindow.main.m_FrickItem);
        Start(host);
        Assert.Equal(CaptureItem.CaptureType.Drag, FrickManager.main.GetCaptureItem());
        Assert.NotNull(Object.FindObjectOfType<ActionToami>());
        Assert.Equal(2, ActionControll.main.m_ItemPower);
        Assert.True(Object.FindObjectOfType<FrickTimer>().m_IsPlaying);
        // While the net is out its type cannot change, so the type still matches the net built.
        host.Execute("drag 375 700 375 600 0.3");
        host.Execute("call ActionControll SwitchActionType 1");
        Assert.Equal(ActionControll.ActionType.Auto, ActionControll.main.m_ActionType);
        Assert.DoesNotContain(Engine.Exceptions, e => e.StackTrace.Contains("ItemDrop"));
    }

    /// <summary> 15 more seconds: free the first time, then by an ad after an hour, else for 1000 fish points taken at the start. </summary>
    [Theory]
    [InlineData("free", 0, 60, "救出時間が15秒延長されました!")]
    [InlineData("ad", 0, 60, "救出時間が15秒延長されました!")]
    [InlineData("points", 1500, 60, "救出時間が15秒延長されました!")]
    [InlineData("points", 900, 45, "ポイントが足りません")]
    public void TheTimeExtensionIsFreeOnceThenByAdOrPoints(string _route, int _points, int _seconds, string _message)
    {
        var host = Round("PondData1", 5, CaptureItem.CaptureType.Tap);
        if (_route != "free") { PlayerCore.Instance.SetFrickBoost(System.DateTime.Now.AddHours(-3)); }
        PlayerCore.Instance.AddFishPoint(_points);
        host.Execute("call FrickWindow CallBoostUI");
        host.Execute(_route == "points" ? "call FrickWindow SetBoostPrice 0" : "call FrickWindow AddBoost");
        if (_route == "ad") { host.Execute("call NormalPopUpWindow PushYes"); host.Execute("tick 0.1"); }
        Assert.Equal(_message, Text("UiCore/SystemWindow(Clone)/Message"));
        host.Execute("call NormalPopUpWindow PushYes");
        Start(host);
        Assert.Equal(_seconds - 2, int.Parse(Text("FrickCanvas/FrickTimer")));
        Assert.Equal(_route == "points" && _points >= 1000 ? _points - 1000 : _points, PlayerCore.Instance.GetFishPoint());
        Assert.NotEqual(System.DateTime.MinValue, PlayerCore.Instance.GetFrickBoost());
    }

    [Fact]
    public void EachPresentBoxOpensOnceByAdUntilTheLoginBonusResetsThem()
    {
        var host = Round("PondData1", 5);
        host.Execute("tap 375 1250");
        host.Execute("call NormalPopUpWindow PushYes");
        host.Execute("tick 0.1");
        Assert.Equal("プレゼント箱を開きました!", Text("UiCore/SystemWindow(Clone)/Message"));
        host.Execute("call NormalPopUpWindow PushYes");
        Assert.True(PlayerCore.Instance.GetIsUsedFrickExtraItem(1));
        var node = Build.All<CaptureNode>().Single(n => n.gameObject.activeInHierarchy && n.m_CapturePass == "EXTRAITEM");
        host.Execute("drag 375 1250 600 250");
        Assert.Equal(node.m_CaptureName, Text("FrickCanvas/FrickWindow/FrickBase/Capture/Name"));
        Start(host);
        Assert.Equal(node.m_CaptureType, FrickManager.main.GetCaptureItem());

        host.Execute("scene Frick");
        var boxes = Build.All<ExtraItem>().Select(e => e.GetComponent<UnityEngine.UI.Button>().interactable).ToList();
        Assert.Equal(new[] { true, false, true }, boxes);
        PlayerCore.Instance.ResetFrickExtraItem();
        host.Execute("scene Frick");
        Assert.All(Build.All<ExtraItem>(), e => Assert.True(e.GetComponent<UnityEngine.UI.Button>().interactable));
    }

    [Fact]
    public void TheCountdownStartsTheWavesAndTheTimerWhichPauseStops()
    {
        var host = Round("PondData1", 5, CaptureItem.CaptureType.Tap);
        host.Execute("drag 150 250 600 250");
        host.Execute("call FrickWindow PondFrickStart");
        Assert.True(Object.FindObjectOfType<ReadyEffect>().GetComponent<Animator>().GetBool("IsPlay"));
        host.Execute("call ReadyEffect CountThree");
        Assert.Equal("3", Text("FrickCanvas/ReadyEffect/CountText"));
        host.Execute("call ReadyEffect ChangeStartFont");
        Assert.Equal("救出開始!!", Text("FrickCanvas/ReadyEffect/CountText"));
        Assert.False(FishSpawner.Instance.m_FishStart);
        host.Execute("call ReadyEffect StartEffectEnd");
        host.Execute("tick 7");
        Assert.True(FishSpawner.Instance.m_FishStart);
        Assert.Equal("WAVE 2", Text("FrickManager/WaveText"));
        Assert.Equal(16, Swimming().Count);
        Assert.Equal("37", Text("FrickCanvas/FrickTimer"));
        host.Execute("call FrickManager SwitchPause");
        host.Execute("tick 5");
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("37", Text("FrickCanvas/FrickTimer"));
        host.Execute("call FrickManager SwitchPause");
        host.Execute("tick 5");
        Assert.Equal("32", Text("FrickCanvas/FrickTimer"));

        // The fever slows every creature, one that is fleeing too, until it ends; its text cycles colour.
        var fish = Swimming().First(f => Mathf.Abs(f.transform.position.x) < 2f);
        fish.TapReaction(fish.transform.position + Vector3.up, false);
        FishSpawner.Instance.FeverStart();
        var fever = new GameObject("FeverText").AddComponent<TMPro.TextMeshProUGUI>();
        fever.gameObject.AddComponent<FeverText>();
        host.Execute("tick 0.2");
        var colour = fever.color;
        host.Execute("tick 0.8");
        Assert.Equal(0.1f, fish.m_speed);
        Assert.NotEqual(colour, fever.color);
        FishSpawner.Instance.FeverEnd();
        // A pop-up's clip end closes it, and the queue moves on to the next one in its time.
        FrickCharAnimation.main.SetAnimation("1", "10匹 救出突破!!", string.Empty);
        FrickCharAnimation.main.SetAnimation("2", "50匹 救出突破!!", string.Empty);
        host.Execute("tick 0.5");
        host.Execute("call FrickCharControl End");
        host.Execute("tick 2.9");
        Assert.Equal("50匹 救出突破!!", Text("FrickCanvas/FrickCharAnimation/Middle"));
    }

    /// <summary>
    /// Each net catches by being moved over a creature: the swinging net scoops where it is let go,
    /// the dragged net gathers creatures on its way and drops them in the pool, the cast net lands
    /// where it was held, the seine sweeps the pond. Each catch is counted, shown and pays its points.
    /// </summary>
    [Theory]
    [InlineData(CaptureItem.CaptureType.Tap, 0)]
    [InlineData(CaptureItem.CaptureType.Tap, 1)]
    [InlineData(CaptureItem.CaptureType.Drag, 0)]
    [InlineData(CaptureItem.CaptureType.UpDown, 0)]
    public void EachNetCatchesTheCreaturesItIsMovedOver(CaptureItem.CaptureType _net, int _actionType)
    {
        var host = Round("PondData1", 5, _net);
        host.Execute("call ActionControll SwitchActionType " + _actionType);
        Start(host);
        host.Execute("tick 1");
        for (int i = 0; i < 3 && FrickManager.main.m_CaptureCount == 0; i++)
        {
            if (_net == CaptureItem.CaptureType.Tap && _actionType == 0) { var p = Aim(-0.5f); host.Execute("drag " + P(p + Vector3.up * 40f) + " " + P(p) + " 0.2"); }
            if (_net == CaptureItem.CaptureType.Tap && _actionType == 1) { var p = Aim(0f); host.Execute("drag " + P(p + Vector3.up * 150f) + " " + ((int)p.x) + " 20 0.6"); }
            if (_net == CaptureItem.CaptureType.Drag) { var p = Aim(-1f); host.Execute("drag " + P(p) + " " + P(p) + " 0.4"); }
            if (_net == CaptureItem.CaptureType.UpDown) { host.Execute("drag 375 700 375 600 0.3"); host.Execute("tick 4"); }
            host.Execute("tick 2");
        }
        var caught = FrickManager.main.m_CaptureCount;
        Assert.True(caught > 0);
        Assert.Contains(Build.All<CaptureCreature>(), c => c.GetComponent<SpriteRenderer>().sprite != null);
        host.Execute("tick 3");
        Assert.True((int)Build.Get(FrickManager.main, "m_GetFishPoint") >= caught * 10);
        // A first catch rises to its card with the star effect.
        Assert.True(Build.All<ParticleSystem>().Single(p => p.name == "StarEffect").isPlaying);
        Assert.Contains(Host.Texts(), t => t.Contains("GetEffectNode(Clone)/FishName: "));
    }

    /// <summary>
    /// The dragged net counts only the creatures it takes: one too strong for it is hit on each way
    /// in and caught once worn down, and the misses use up none of the net's room.
    /// </summary>
    [Fact]
    public void TheDraggedNetWearsDownAStrongCreatureOnEachPassAndCountsOnlyCatches()
    {
        var host = Round("PondData1", 5, CaptureItem.CaptureType.Tap);
        FrickCore.Instance.SetFrickData(new List<FrickCore.FrickData> { new FrickCore.FrickData("AL011", 20) });
        host.Execute("scene Frick");
        host.Execute("tick 3");
        host.Execute("call ActionControll SwitchActionType 1");
        Start(host);
        var fish = Swimming().First(f => Mathf.Abs(f.transform.position.x) < 2f && Mathf.Abs(f.transform.position.y) < 2f);
        var net = Object.FindObjectOfType<ActionTamo_Second>();
        var caught = (List<FishMove>)Build.Get(net, "m_FishMoveList");
        Input.Press(new Vector2(375f, 1100f));
        Engine.Frame();
        for (int i = 0; i < 90 && caught.Count == 0; i++)
        {
            // Six frames over the creature (the net hangs one unit above the finger), then four away.
            Input.Move(Camera.main.WorldToScreenPoint(fish.transform.position + new Vector3(i % 10 < 6 ? 0f : 3f, -1f, 0f)));
            Engine.Frame();
        }
        Assert.NotEmpty(caught);
        Assert.Equal(caught.Count, (int)Build.Get(net, "m_CatchCount"));
        Input.Release();
        Engine.Frame();
    }

    /// <summary>
    /// At the pond's boss wave the timer stops and the others flee; after the warning the boss comes
    /// in, and the round ends when it is caught (after its show) or when it swims away.
    /// </summary>
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void TheBossWaveEndsTheRoundWhenTheBossIsCaughtOrEscapes(bool _catch)
    {
        var host = Round("PondData2", 5, CaptureItem.CaptureType.UpDown);
        Start(host);
        host.Execute("tick 30");
        Assert.True(FishSpawner.Instance.m_IsBossWave);
        Assert.Equal("∞", Text("FrickCanvas/FrickTimer"));
        host.Execute("call WarningEffect StartEffectEnd");
        var boss = Swimming().Single(f => f.m_IsBossCreature);
        Assert.Equal("NA009", boss.GetFishInfo().creatureId);
        Assert.True(Object.FindObjectOfType<GameInfoUI>().GetComponent<Animator>().GetBool("IsSwitch"));
        if (_catch)
        {
            for (int i = 0; i < 6 && !boss.GetCatchStutas(); i++) { host.Execute("drag 375 700 375 600 0.3"); host.Execute("tick 4.6"); }
            Assert.True(boss.GetCatchStutas());
            host.Execute("tick 10");
            Assert.True(FishSpawner.Instance.m_IsBossCapture);
            Assert.Contains(FrickCore.Instance.m_CaptureDataList, d => d.creatureId == "NA009");
        }
        else
        {
            host.Execute("tick 80");
            Assert.False(boss.gameObject.activeSelf);
        }
        Assert.True(FrickManager.main.m_FrickEnd);
        Assert.Equal(1f, Time.timeScale);
    }

    /// <summary>
    /// On a pond of rank 2 the rare creatures' rates count twice, and every creature keeps a share
    /// of the draw, so a boss drawn from the whole list (no local boss) is found among the big ones;
    /// with no big one the boss is another, and a list with no small one still fills the queue.
    /// </summary>
    [Fact]
    public void RareCreaturesWeighMoreByPondRankYetEveryCreatureCanBeDrawn()
    {
        var host = Launch();
        FrickCore.Instance.SetFrickData(new List<FrickCore.FrickData> { new FrickCore.FrickData("NA001", 100), new FrickCore.FrickData("AL011", 20),
            new FrickCore.FrickData("NA003", 60), new FrickCore.FrickData("NA009", 5) });
        FrickCore.Instance.m_PondRank = 2;
        FrickCore.Instance.SetBossData(6);
        host.Execute("scene Frick");
        Assert.Equal(new[] { 100, 140, 200, 210 }, FrickManager.main.m_PercentList);
        Assert.Equal("NA009", FrickManager.main.GetBossCreatureInfo().creatureId);

        FrickCore.Instance.SetFrickData(new List<FrickCore.FrickData> { new FrickCore.FrickData("NA001", 100), new FrickCore.FrickData("NA003", 60) });
        host.Execute("scene Frick");
        var boss = System.Threading.Tasks.Task.Run(() => FrickManager.main.GetBossCreatureInfo());
        Assert.True(boss.Wait(5000));
        Assert.Contains(boss.Result.creatureId, new[] { "NA001", "NA003" });
        FrickCore.Instance.SetFrickData(new List<FrickCore.FrickData> { new FrickCore.FrickData("AL007", 40), new FrickCore.FrickData("NA009", 5) });
        host.Execute("scene Frick");
        Assert.Equal(30, FrickManager.main.m_CreateCreatures.Count);
    }

    /// <summary>
    /// Time up saves the round: collection records, fish points, the daily (in the second slot,
    /// the first empty) and event missions' progress, and uses up the net and the boost (whose
    /// time adds to the extension's); the result board comes up 2.5 s later.
    /// </summary>
    [Fact]
    public void TimeUpSavesRecordsPointsAndMissionsAndUsesUpTheNetAndBoost()
    {
        Launch();
        MissionCore.Instance.SetDairyMission(1, "NA001", 50);
        Directory.CreateDirectory(Path.Combine(m_Dir, "ncmb"));
        File.WriteAllText(Path.Combine(m_Dir, "ncmb", "ONAIR.json"), "[{\"Number\":1,\"Target\":\"NA001\",\"CaptureLimit\":99,\"Incentive\":\"Diamond\",\"IncentiveTypeNumber\":2,\"IncentiveCount\":5}]");
        EventCore.Instance.GetAllEventData();
        Engine.Tick(1f);
        ItemCore.Instance.AddBoost(0, 1);
        var host = Round("PondData1", 5, CaptureItem.CaptureType.UpDown, CaptureItem.CaptureType.Tap);
        // Each pick closes the view; the close clip's event (ClearAllViewContents) lets it open again.
        foreach (var pick in new[] { "CaptureButton たも網", "TimeButton 延長タイマー", "CaptureButton 地引網", "TimeButton BoostButton" })
        {
            host.Execute("press " + pick.Split(' ')[0]);
            host.Execute("press " + pick.Split(' ')[1]);
            host.Execute("call FrickWindow ClearAllViewContents");
        }
        Assert.Equal("延長タイマー", Text("FrickCanvas/FrickWindow/FrickBase/Boost/Name"));
        Assert.Equal("地引網", Text("FrickCanvas/FrickWindow/FrickBase/Capture/Name"));
        Assert.Equal("救出時間が15秒延長されました!", Text("UiCore/SystemWindow(Clone)/Message"));
        host.Execute("call NormalPopUpWindow PushYes");
        host.Execute("press TimeButton");
        Assert.Equal("これ以上増やせません", Text("UiCore/SystemWindow(Clone)/Message"));
        host.Execute("call NormalPopUpWindow PushYes");
        Start(host, false);
        Assert.Equal("73", Text("FrickCanvas/FrickTimer"));
        host.Execute("drag 375 700 375 600 0.3");
        host.Execute("tick 8");
        var caught = FrickManager.main.m_CaptureCount;
        Assert.True(caught > 0);
        host.Execute("tick 75");
        Assert.False(Object.FindObjectOfType<ResultManager>() == null);
        var records = FrickCore.Instance.m_CaptureDataList;
        Assert.Equal(caught, records.Sum(d => d.captureCount));
        Assert.All(records, d =>
        {
            Assert.Equal(d.captureCount, CollectionCore.Instance.GetCreatureTotalCount(d.creatureId));
            Assert.Equal(d.creatureMaxSize, CollectionCore.Instance.GetCreatureMaxSize(d.creatureId));
            Assert.Equal(d.creatureMaxWeight, CollectionCore.Instance.GetCreatureMaxWeight(d.creatureId));
            Assert.True(d.isFirstGet);
        });
        var points = records.Sum(d => CollectionCore.Instance.GetCollectionData(d.creatureId).collectionPoint * d.captureCount);
        Assert.Equal(points, FrickCore.Instance.m_GetFishPoint);
        Assert.Equal(points, PlayerCore.Instance.GetFishPoint());
        var medaka = records.Where(d => d.creatureId == "NA001").Sum(d => d.captureCount);
        Assert.Equal(medaka, MissionCore.Instance.GetMission(1).missionCount);
        Assert.Equal(medaka, ES2.Load<int>("SData?tag=ONAIR_COUNT0&encrypt=true&encryptiontype=obfuscate&password=YOUR_SAVE_PASSWORD"));
        Assert.False(ES2.Exists("SData?tag=CAPTURE0&encrypt=true&encryptiontype=obfuscate&password=IKMZ"));
        Assert.False(ES2.Exists("SData?tag=BOOST0&encrypt=true&encryptiontype=obfuscate&password=IKMZ"));
        Assert.Contains("RescureResult", Build.All<AudioSource>().Where(s => s.isPlaying && s.loop).Select(s => s.clip.name));
        Assert.DoesNotContain(Engine.Exceptions, e => e.StackTrace.Contains("ActionControll") || e.StackTrace.Contains("ItemDrop"));
    }

    /// <summary> A round with no catch still ends on time and uses up the net; its result goes straight to the board and the gauge. </summary>
    [Fact]
    public void ARoundWithNoCatchEndsOnTimeWithAnEmptyResult()
    {
        var host = Round("PondData1", 5, CaptureItem.CaptureType.Tap);
        Start(host);
        host.Execute("tick 46");
        Assert.True(FrickManager.main.m_FrickEnd);
        Assert.Empty(FrickCore.Instance.m_CaptureDataList);
        Assert.Equal(0, PlayerCore.Instance.GetFishPoint());
        Assert.Equal(0, CollectionCore.Instance.GetCreatureTotalCount("NA001"));
        Assert.False(ES2.Exists("SData?tag=CAPTURE0&encrypt=true&encryptiontype=obfuscate&password=IKMZ"));
        host.Execute("tick 3");
        Assert.Equal("0", Text("FrickCanvas/Result/FishPoint"));
        host.Execute("call ResultObject StartPerformance");
        host.Execute("tick 2");
        Assert.True(Object.FindObjectOfType<ResultObject>().GetComponent<Animator>().GetBool("IsPlay"));
        Assert.Equal(0f, Object.FindObjectOfType<ResultManager>().m_RankGauge.fillAmount);
        Assert.All(Build.All<UnityEngine.UI.Button>().Where(b => b.name == "MapButton" || b.name == "CollectionButton"), b => Assert.True(b.interactable));
        Assert.Equal(0d, PlayerCore.Instance.GetUserRankPoint());
    }

    /// <summary>
    /// The result shows each creature caught, fills the rank gauge (a rank-up shows its window),
    /// saves the rank points, gives event points (ten times on the event's pond), then leaves to
    /// Home or the Collection with the pond's water and timer reset.
    /// </summary>
    [Theory]
    [InlineData("200 100", "Map")]
    [InlineData("550 100", "Collection")]
    public void TheResultShowsTheCatchRanksUpGivesEventPointsAndLeaves(string _button, string _scene)
    {
        Directory.CreateDirectory(Path.Combine(m_Dir, "ncmb"));
        File.WriteAllText(Path.Combine(m_Dir, "ncmb", "EVENTSETTING.json"), "[{\"01_EVENTTYPE\":\"E1\",\"02_EVENTTITLE\":\"Spring\",\"03_EVENTACTIVE\":true,\"04_EVENTPOND\":2}]");
        Placeholder(_scene);
        Downloaded("bundle_ab_cd01");
        var host = Round("PondData2", 5, CaptureItem.CaptureType.UpDown);
        PlayerCore.Instance.AddUserRankPoint(95);
        PondCore.Instance.SavePondAmountWater(120, "けやき公園の池");
        TimeCore.Instance.SetTimer("けやき公園の池", System.DateTime.Now);
        Start(host);
        host.Execute("drag 375 700 375 600 0.3");
        host.Execute("tick 8");
        FrickManager.main.FrickEnd();
        FrickCore.Instance.m_CaptureDataList.Insert(0, new FrickCore.CaptureData("cd01", 1, 3f, 2f, true));
        host.Execute("tick 3");
        var points = FrickCore.Instance.m_GetFishPoint;
        Assert.True(points > 0);
        Assert.Equal(points.ToString(), Text("FrickCanvas/Result/FishPoint"));
        Assert.Equal("けやき公園の池", Text("FrickCanvas/Result/PondTitle"));
        host.Execute("call ResultObject StartPerformance");
        host.Execute("tick 5");
        var first = CollectionCore.Instance.GetCollectionData(FrickCore.Instance.m_CaptureDataList[0].creatureId);
        Assert.Equal(first.collectionName, Text("FrickCanvas/Result/Performance/CreatureName"));
        Assert.Equal("cd01", Build.All<FishDisplay>().Single().m_data.name);
        for (int i = 0; i < FrickCore.Instance.m_CaptureDataList.Count; i++) { host.Execute("call ResultPerformance TouchPossible"); host.Execute("tap 375 667"); }
        Assert.True(Object.FindObjectOfType<ResultObject>().GetComponent<Animator>().GetBool("IsPlay"));
        host.Execute("call ResultObject StartRankCount");
        host.Execute("tick 4");
        Assert.Equal(95 + points, PlayerCore.Instance.GetUserRankPoint());
        Assert.Equal(PlayerCore.Instance.GetUserRank().ToString(), Text("FrickCanvas/Result/RankUp/NextRank"));
        Assert.Equal("1", Text("FrickCanvas/Result/RankUp/NowRank"));
        host.Execute("call ResultRankUp EndRank");
        Assert.Equal(points * 10, PlayerCore.Instance.GetEventPoint("E1"));
        Assert.StartsWith("イベントポイントを獲得しました / イベント中！ポイント10倍!", Text("UiCore/SystemWindow(Clone)/Message"));
        host.Execute("call NormalPopUpWindow PushYes");
        host.Execute("tap " + _button);
        Assert.Equal(_scene, SceneManager.GetActiveScene().name);
        Assert.Equal(0, PondCore.Instance.GetPondAmountWater("けやき公園の池"));
        Assert.False(TimeCore.Instance.IsPondTimer("けやき公園の池"));
    }

    /// <summary> At tutorial phase 3 the round is the tutorial's: no window of its own, and the timer never runs out. </summary>
    [Fact]
    public void TheTutorialRoundStartsThroughTheSameCodeAndItsTimerHolds()
    {
        var host = Round("PondData1", 3, CaptureItem.CaptureType.Tap);
        Assert.Equal("TutorialFrick1", SceneManager.GetActiveScene().name);
        Assert.False(FrickWindow.main.m_IsBasePlay);
        host.Execute("call FrickManager CallBaseUI");
        host.Execute("call FishSpawner SwitchFishTimer True");
        Start(host);
        host.Execute("tick 60");
        Assert.False(FrickManager.main.m_FrickEnd);
        Assert.Equal("1", Text("FrickCanvas/FrickTimer"));
        Assert.Equal("WAVE 0", Text("FrickManager/WaveText"));
    }

    /// <summary> The debug button reloads the test round with every creature of the encyclopedia; its countdown lets them swim. </summary>
    [Fact]
    public void TheDebugRoundTakesEveryCreatureAndStartsAfterItsCountdown()
    {
        var host = Launch();
        host.Execute("scene FrickPlayTest");
        host.Execute("call DebugTestScene AddDebugFish");
        host.Execute("tick 0.5");
        Assert.Equal("FrickPlayTest", SceneManager.GetActiveScene().name);
        Assert.Equal(CollectionCore.Instance.GetAllCollectionData().Count, FrickManager.main.m_CreateCaptures.Count);
        Assert.True(Object.FindObjectOfType<ReadyEffect>().GetComponent<Animator>().GetBool("IsPlay"));
        host.Execute("call ReadyEffect StartEffectEnd");
        host.Execute("tick 1");
        Assert.True(FishSpawner.Instance.m_FishStart);
        Assert.NotEmpty(Swimming());
    }
}
