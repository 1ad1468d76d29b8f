/*
 * Exercises the Map scene through the test host. Each test starts the game with Launch or Open and
 * seeds saved ES2 tags and core singletons. It then drives the scene with host commands ("scene",
 * "tick", "call", "press") and checks three things: the texts the host reports as "path: text"
 * lines, animator bools under MapCanvas, and the cores' state. Shown, On and Ponds turn host
 * output and scene objects into values that can be compared, and DownloadedPond writes a sixth
 * pond's data into the cache before launch. State saved before "scene Map" is what the scene reads
 * on load, and asserts come after "tick" so that timed animations and delays have run.
 */
using System;
using System.Text.RegularExpressions;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary> The map: unlocking ponds, the login bonus, the pond list, going to a pond, the ticker, messages, events, gift box, options, name check, HUD. </summary>
public class MapTests : GameTest
{
    /// <summary>
    /// Save tags for the last login's date and the login streak count. Tests write earlier dates to
    /// them so that a Map load counts as a new day.
    /// </summary>
    const string LoginTime = "SData?tag=LOGIN_TIME";
    const string LoginCount = "SData?tag=LOGIN_COUNT";

    /// <summary> The texts shown at that path, in screen order. </summary>
    static string[] Shown(string _path)
    {
        // Matches the exact path followed by ": ", so deeper child paths are not picked up, and
        // cuts off the prefix plus the two separator characters: for _path "A/B", the line "A/B:
        // 100" yields "100".
        return Host.Texts().Where(t => t.StartsWith(_path + ": ")).Select(t => t.Substring(_path.Length + 2)).ToArray();
    }

    /// <summary> The bool of the animator on the object at that path (under MapCanvas). </summary>
    static bool On(string _path, string _parameter = "IsPlay")
    {
        // GameObject.Find sees only active objects at that full path; if the object or its
        // Animator is missing, the call throws instead of returning false.
        return GameObject.Find("MapCanvas/" + _path).GetComponent<Animator>().GetBool(_parameter);
    }

    /// <summary> The listed ponds' ids in screen order, with the unlocked ones marked "+". </summary>
    static string Ponds()
    {
        // Walks the direct children of the MapPondContentParent in hierarchy order and skips
        // children without MapPondContents. Each pond ID gets "+" when m_InUnlock is set, so
        // "1+,2+,3+,4" means ponds 1 to 3 are marked unlocked and pond 4 is not.
        return string.Join(",", UnityEngine.Object.FindObjectOfType<MapPondContentParent>().transform.Cast<Transform>()
            .Select(t => t.GetComponent<MapPondContents>()).Where(c => c != null).Select(c => c.GetPondData().pondID + (c.m_InUnlock ? "+" : "")));
    }

    /// <summary> A downloaded pond (made up) that needs pond 3 unlocked and rank 1. </summary>
    static void DownloadedPond()
    {
        // The folder under the cache path is named after the bundle, and the JSON is written with
        // single quotes that are swapped for double quotes, so the literal needs no escaping.
        var dir = Path.Combine(Caching.CachePath, "bundle_ab_ponddata6");
        Directory.CreateDirectory(dir);
        File.WriteAllText(Path.Combine(dir, "PondData6.json"), ("{'pondID':'6','name':'さくら沼','depth':80,'prefecture':'Tokyo','mapLocation':{'x':0,'y':0},"
            + "'unlockData':[{'type':'PondID','id':'3','count':0},{'type':'Rank','id':'','count':1}]}").Replace('\'', '"'));
    }

    /// <summary>
    /// 300 rank points meet the conditions of ponds 2 and 3 at once. The list marks both on load,
    /// but PondCore saves each unlock only when that pond's card gets Next, one pond per card. The
    /// login bonus opens only after the last card closes.
    /// </summary>
    [Fact]
    public void TheMapUnlocksThePondsWhoseConditionsAreMetOneCardAtATime()
    {
        var host = Launch();
        PlayerCore.Instance.AddUserRankPoint(300);
        host.Execute("scene Map");
        // The unlock card plays on load; with no weekly event configured, the event button is
        // absent.
        Assert.True(On("UnlockEvent"));
        Assert.Null(GameObject.Find("MapCanvas/WeeklyEvent/EventButton"));
        Assert.Equal(new[] { "けやき公園の池" }, Shown("MapCanvas/UnlockEvent/PondName"));
        // Pond 3 already shows "+" while pond 2 is not saved yet: list marks follow met
        // conditions, while the saved flag follows the card.
        Assert.Equal("1+,2+,3+,4", Ponds());
        Assert.False(PondCore.Instance.GetUnlockPond(2));

        // BGMStart starts the looping "NewStage" clip and UnlockAnimButton plays the card. The 1.1
        // seconds let the condition row appear and the Animator receive "ConditionEnd".
        host.Execute("call UnlockEvent BGMStart");
        host.Execute("call UnlockEvent UnlockAnimButton");
        host.Execute("tick 1.1");
        Assert.Equal(new[] { "はじまりの池を解放した" }, Shown("MapCanvas/UnlockEvent/UnlockContent/UnlockNode(Clone)/UnlockText"));
        var anim = UnityEngine.Object.FindObjectOfType<UnlockEvent>().GetComponent<Animator>();
        Assert.Contains("ConditionEnd", anim.Triggers);
        Assert.Contains("NewStage", Build.All<AudioSource>().Where(s => s.isPlaying && s.loop).Select(s => s.clip.name));

        // Next saves the shown pond, fires "Replay" and loads the next pending pond, here pond 3
        // with its rank condition.
        host.Execute("press Next");
        Assert.True(PondCore.Instance.GetUnlockPond(2));
        Assert.False(PondCore.Instance.GetUnlockPond(3));
        Assert.Contains("Replay", anim.Triggers);
        Assert.Equal(new[] { "しらかば沼" }, Shown("MapCanvas/UnlockEvent/PondName"));
        host.Execute("call UnlockEvent UnlockAnimButton");
        host.Execute("tick 1.1");
        Assert.Equal(new[] { "Rank3以上になる" }, Shown("MapCanvas/UnlockEvent/UnlockContent/UnlockNode(Clone)/UnlockText"));

        // After the last pending pond the card closes and the login bonus panel opens in the same
        // visit.
        host.Execute("press Next");
        Assert.True(PondCore.Instance.GetUnlockPond(3));
        Assert.False(PondCore.Instance.GetUnlockPond(4));
        Assert.False(On("UnlockEvent"));
        Assert.True(On("LoginBonus/LoginBonusPanelAnim"));
        // A later unlock event on the same card starts at its first pond.
        UnlockEvent.main.PlayUnlockEvent(new System.Collections.Generic.List<PondData> { PondCore.Instance.GetPondData("PondData4") });
        Assert.Equal(new[] { "みずならの大池" }, Shown("MapCanvas/UnlockEvent/PondName"));

        // Reloading with ponds 2 and 3 saved leaves nothing pending, so the card stays off after a
        // short tick, and pond 4 remains locked.
        host.Execute("scene Map");
        host.Execute("tick 0.2");
        Assert.False(On("UnlockEvent"));
        Assert.Equal("1+,2+,3+,4", Ponds());
    }

    /// <summary>
    /// Rows are rank points, NA003 captures and the expected list. With no progress, pond 6 stays
    /// locked behind pond 2. With 300 rank points pond 3 is marked, yet pond 6 stays locked in the
    /// same load. Five NA003 captures mark pond 4 instead of pond 3. Unlocked ponds come first in
    /// each expected order.
    /// </summary>
    [Theory]
    [InlineData(0, 0, "1+,2+,6,3,4")]
    [InlineData(300, 0, "1+,2+,3+,6,4")]
    [InlineData(0, 5, "1+,2+,4+,6,3")]
    public void APondUnlocksOnlyWhenEachOfItsConditionsIsMet(int _rankPoints, int _na003, string _ponds)
    {
        DownloadedPond();
        var host = Launch();
        PlayerCore.Instance.AddUserRankPoint(_rankPoints);
        CollectionCore.Instance.UpdateCreatureTotalCount("NA003", _na003);
        host.Execute("scene Map");
        Assert.Equal(_ponds, Ponds());
    }

    /// <summary>
    /// The day's first load pays 1000 fish points, stamps the first day, redraws the three daily
    /// missions, clears the pond boost and stores today as the login time. A second load on the
    /// same day repeats none of it.
    /// </summary>
    [Fact]
    public void TheLoginBonusIsTakenOnceADayWithTheDailyResets()
    {
        var host = Launch();
        // Yesterday as the last login makes this load a new day. The boost and the saved NA001
        // mission are set so that their reset can be seen.
        ES2.Save(DateTime.Now.AddDays(-1), LoginTime);
        PlayerCore.Instance.SetPondBoost(DateTime.Now);
        ES2.Save(1, "SData?tag=MISSON_NUMBER0");
        ES2.Save("NA001", "SData?tag=MISSION_TARGET0");
        // With pond 2 saved there is no unlock card to play first, so the login panel opens at
        // once.
        PondCore.Instance.SaveUnlockPond(2);
        // The day's missions are drawn from the encyclopedia's creatures already rescued.
        foreach (var rescued in new[] { "NA003", "AL007", "AL011" }) { CollectionCore.Instance.UpdateCreatureTotalCount(rescued, 1); }
        host.Execute("scene Map");
        host.Execute("tick 1.1");
        // The targets are sorted because the three are drawn in no fixed order.
        Assert.Equal(new[] { "AL007", "AL011", "NA003" }, Enumerable.Range(0, 3).Select(i => MissionCore.Instance.GetMission(i).missionTarget).OrderBy(t => t));
        Assert.Equal(1000, PlayerCore.Instance.GetFishPoint());
        Assert.Equal(new[] { "1000" }, Shown("PlayerCore/HUD/FishPoint"));
        Assert.True(On("LoginBonus/LoginBonusPanelAnim"));
        Assert.Equal(new[] { "1日連続でログイン中! / あと、6日連続ログインで / ボーナス獲得!" }, Shown("MapCanvas/LoginBonus/ContinuousMessage"));
        Assert.Equal(new[] { "ログインボーナス" }, Shown("MapCanvas/ItemEffect/ItemTitle"));
        // After a one-day streak only the first day's stamp is shown.
        Assert.True(GameObject.Find("MapCanvas/LoginBonus/Day1/GetImage") != null && GameObject.Find("MapCanvas/LoginBonus/Day2/GetImage") == null);
        Assert.Equal(3, Shown("MapCanvas/Mission/MissionParent/MissionNode(Clone)/MissionText").Length);
        // The old NA001 mission in slot 0 is replaced, the boost set to now falls back to
        // DateTime.MinValue, and the login time moves to today.
        Assert.NotEqual("NA001", MissionCore.Instance.GetMission(0).missionTarget);
        Assert.Equal(DateTime.MinValue, PlayerCore.Instance.GetPondBoost());
        Assert.Equal(DateTime.Today, ES2.Load<DateTime>(LoginTime).Date);

        // Closing the panel and reloading on the same day pays nothing more, keeps the panel
        // closed and keeps the same three mission rows.
        host.Execute("call LoginBonus CloseLoginPanel");
        Assert.False(On("LoginBonus/LoginBonusPanelAnim"));
        host.Execute("scene Map");
        host.Execute("tick 1.1");
        Assert.Equal(1000, PlayerCore.Instance.GetFishPoint());
        Assert.False(On("LoginBonus/LoginBonusPanelAnim"));
        Assert.Equal(3, Shown("MapCanvas/Mission/MissionParent/MissionNode(Clone)/MissionText").Length);

        // Any later calendar day pays, however far back: a year ago to the day (same month and day).
        ES2.Save(DateTime.Now.AddYears(-1), LoginTime);
        host.Execute("scene Map");
        host.Execute("tick 1.1");
        // The year-old date pays a second 1000, for 2000 in all.
        Assert.Equal(2000, PlayerCore.Instance.GetFishPoint());
        Assert.True(On("LoginBonus/LoginBonusPanelAnim"));
    }

    /// <summary>
    /// Rows are: scene, days since the last login (-1 for none saved), streak before, fish points
    /// after, streak after. With no saved login, the load pays 1000 and starts the streak at 1.
    /// Yesterday with a streak of 2 or 4 adds one. A three-day gap pays and restarts at 1.
    /// Yesterday with 6 pays 10000 in all and sets the count to 0. Today, or the tutorial map, pays
    /// nothing and leaves the count as it was.
    /// </summary>
    [Theory]
    [InlineData("Map", -1, 0, 1000, 1)]
    [InlineData("Map", 1, 2, 1000, 3)]
    [InlineData("Map", 3, 2, 1000, 1)]
    [InlineData("Map", 1, 4, 1000, 5)]
    [InlineData("Map", 1, 6, 10000, 0)]
    [InlineData("Map", 0, 2, 0, 2)]
    [InlineData("TutorialMap1", 1, 2, 0, 2)]
    public void TheStreakCountsDaysInARowAndPaysItsBonusOnTheSeventh(string _scene, int _daysAgo, int _count, int _points, int _countAfter)
    {
        var host = Launch();
        // A negative offset writes no login time, as on a first launch.
        if (_daysAgo >= 0) { ES2.Save(DateTime.Now.AddDays(-_daysAgo), LoginTime); }
        ES2.Save(_count, LoginCount);
        // The daily items' five-day cycle runs beside the streak from its first day.
        ES2.Save(_count % 5, "SData?tag=DIARY_COUNT");
        // Pond 2 is saved so that no unlock card stands before the bonus.
        PondCore.Instance.SaveUnlockPond(2);
        host.Execute("scene " + _scene);
        host.Execute("tick 1.1");
        Assert.Equal(_points, PlayerCore.Instance.GetFishPoint());
        Assert.Equal(_countAfter, ES2.Load<int>(LoginCount));
    }

    /// <summary>
    /// With ponds 2 and 3 saved and 300 rank points, pond 6 is unlocked too, so pond 4 is the only
    /// locked pond in every order below.
    /// </summary>
    [Fact]
    public void ThePondListOpensSortsThreeWaysAndShowsALockedPondsConditions()
    {
        DownloadedPond();
        var host = Launch();
        PlayerCore.Instance.AddUserRankPoint(300);
        PondCore.Instance.SaveUnlockPond(2);
        PondCore.Instance.SaveUnlockPond(3);
        host.Execute("scene Map");
        // SwtichMapList opens the list and info animators, and SwitchMapMenu opens the menu. The
        // first HomeButton call leaves the menu open; only the second closes it.
        host.Execute("call MapList SwtichMapList true");
        Assert.True(On("MapList/MapAnim", "IsActive") && On("MapList/MapInfoAnim"));
        host.Execute("call MapList SwitchMapMenu true");
        Assert.True(On("MapList/MapMenuAnim", "IsActive"));
        host.Execute("call MapList HomeButton");
        Assert.True(On("MapList/MapMenuAnim", "IsActive"));
        host.Execute("call MapList HomeButton");
        Assert.False(On("MapList/MapMenuAnim", "IsActive"));

        // The opening order has pond 6 right after pond 1. The first SortPondAmount press turns it
        // into 3,2,6,1, and pressing it again after the other sorts returns the opening order.
        Assert.Equal("1+,6+,2+,3+,4", Ponds());
        host.Execute("press SortPondAmount");
        Assert.Equal("3+,2+,6+,1+,4", Ponds());
        host.Execute("press SortID");
        Assert.Equal("1+,2+,3+,6+,4", Ponds());
        host.Execute("press SortPrefecture");
        // Prefecture order is only pinned at its ends: pond 3 first and locked pond 4 last.
        Assert.StartsWith("3+,", Ponds());
        Assert.EndsWith(",4", Ponds());
        host.Execute("press SortPondAmount");
        Assert.Equal("1+,6+,2+,3+,4", Ponds());

        // Pressing a locked pond's name opens its lock window with the pond amount and each
        // condition. No NA003 has been rescued, so the condition row has no active check mark.
        host.Execute("press みずならの大池");
        Assert.True(On("LockCanvas"));
        Assert.Equal(new[] { "1500t" }, Shown("MapCanvas/LockCanvas/PondAmount"));
        Assert.Equal(new[] { "ユキガエルを5匹以上救出する" }, Shown("MapCanvas/LockCanvas/LockContent/LockNode(Clone)/LockText"));
        Assert.Null(GameObject.Find("MapCanvas/LockCanvas/LockContent/LockNode(Clone)/CheckMark"));
        host.Execute("press CloseLock");
        Assert.False(On("LockCanvas"));
    }

    /// <summary>
    /// A fresh Map shows pond 6's rank condition as met and its pond-3 condition as not met. The
    /// rank row is listed first, although the data lists the pond condition first.
    /// </summary>
    [Fact]
    public void ALockedPondsWindowTicksTheConditionsAlreadyMet()
    {
        DownloadedPond();
        var host = Open("Map");
        host.Execute("press さくら沼");
        Assert.Equal(new[] { "Rank1以上になる", "しらかば沼を解放した" }, Shown("MapCanvas/LockCanvas/LockContent/LockNode(Clone)/LockText"));
        // Each condition node must have a CheckMark child, and its activeSelf is the tick.
        var marks = UnityEngine.Object.FindObjectOfType<LockContent>().transform.Cast<Transform>().Select(t => t.Find("CheckMark").gameObject.activeSelf);
        Assert.Equal(new[] { true, false }, marks);
    }

    /// <summary>
    /// Rows are the tons drained from pond 1 and the scene reached. An undrained pond goes to the
    /// Pond scene. A drained one sets m_DirectFrickGame and goes straight to the Frick rescue with
    /// its creature list built.
    /// </summary>
    [Theory]
    [InlineData(0, "Pond")]
    [InlineData(30, "Frick")]
    public void PickingAPondMovesTheCameraToItAndGoesToItsSceneOrStraightToTheRescue(int _drained, string _scene)
    {
        // Registers an empty scene under that name when the engine lacks one, so the load can
        // complete.
        if (!Engine.HasScene(_scene)) { Engine.RegisterScene(_scene, () => { }); }
        // Makes the bundles for pond 5 available before launch.
        Downloaded("bundle_ab_ponddata5", "bundle_ab_ponddatainfo5");
        var host = Launch();
        PondCore.Instance.SavePondAmountWater(_drained, "はじまりの池");
        host.Execute("scene Map");
        host.Execute("press はじまりの池");
        Assert.Equal("1", PondCore.Instance.m_PickPondData.pondID);
        Assert.Equal(_drained > 0, PondCore.Instance.m_DirectFrickGame);
        // After 1.1 seconds the camera has zoomed and moved onto the pond, to three decimals: x =
        // (-120 - 155) / 100 × 2.5 = -6.875 and y = 80 / 100 × 2.25 + 0.5 = 2.3.
        host.Execute("tick 1.1");
        var camera = Camera.main;
        Assert.Equal(3f, camera.orthographicSize, 3);
        Assert.Equal((-120f - 155f) / 100f * 2.5f, camera.transform.position.x, 3);
        Assert.Equal(80f / 100f * 2.25f + 0.5f, camera.transform.position.y, 3);
        Assert.Equal(new[] { "はじまりの池" }, Shown("MapCanvas/MapPond/PondName"));
        Assert.NotNull(GameObject.Find("MapCanvas/MapPond/MapPinObject"));

        if (_drained > 0)
        {
            // The rescue list follows today's Tokyo weather. NA001 is always in it. AL007 is in it
            // only when the weather is neither Sun nor Snow and the temperature is from 0 to 40.
            // AL011 is in it only at a temperature from 15 to 40. NA003 never is.
            var weather = WeatherCore.Instance.GetNowWeather(WeatherCore.Prefecture.Tokyo);
            var temperature = WeatherCore.Instance.GetNowTemperature(WeatherCore.Prefecture.Tokyo);
            var ids = FrickCore.Instance.m_CreateFrickObject.Select(f => f.createCreatureId).ToList();
            Assert.Contains("NA001", ids);
            Assert.Equal(weather != Weather.Sun && weather != Weather.Snow && temperature >= 0 && temperature <= 40, ids.Contains("AL007"));
            Assert.Equal(temperature >= 15 && temperature <= 40, ids.Contains("AL011"));
            Assert.DoesNotContain("NA003", ids);
            Assert.Equal(weather, FrickCore.Instance.m_Weather);
            // The unique list holds NA001 alone, at a rate of 60.
            Assert.Equal("NA001:60", string.Join(",", FrickCore.Instance.m_UniqueFrickObject.Select(f => f.createCreatureId + ":" + f.createCreaturePercent)));
            Assert.Equal("はじまりの池", FrickCore.Instance.m_PondName);
        }
        host.Execute("press GoPond");
        host.Execute("tick 0.1");
        // m_PondID is checked only on the Pond path; the Frick path is checked by scene name
        // alone.
        Assert.Equal(_scene, SceneManager.GetActiveScene().name);
        Assert.True(_drained > 0 || PondCore.Instance.m_PondID == 1);

        // The downloaded pond 5 opens with pond 1 and is entered, its weather read from its prefecture's table.
        host.Execute("scene Map");
        // Logged collects the log while the steps run, so an exception anywhere in them shows up
        // as an "[exception]" line.
        var log = Logged(() => { host.Execute("press ほしぞら池"); host.Execute("tick 1.1"); host.Execute("press GoPond"); host.Execute("tick 0.2"); });
        Assert.DoesNotContain("[exception]", log);
        Assert.Equal("Pond", SceneManager.GetActiveScene().name);
        Assert.Equal(5, PondCore.Instance.m_PondID);
        Assert.Contains(Host.Texts(), t => t.StartsWith("PondUI/Weather: "));
    }

    /// <summary>
    /// The ticker names one of ponds 1 to 4 and a creature that can live in that pond's prefecture.
    /// After 15.2 seconds and EndInfo it moves to the next message, which, with a mass generation
    /// event set, is the event's text in red.
    /// </summary>
    [Fact]
    public void TheTickerTellsASightingInThePondsRegionAndTheMassAppearanceWhenItIsOn()
    {
        var host = Open("Map");
        foreach (var mass in new[] { false, true })
        {
            // Single fails if no pond, or more than one pond, carries the sighted name.
            var sighting = Regex.Match(Shown("MapCanvas/MapInfo/Message").Single(), "^(.+) に / (.+) の目撃情報！$");
            Assert.True(sighting.Success);
            var pond = Enumerable.Range(1, 4).Select(n => PondCore.Instance.GetPondData("PondData" + n)).Single(p => p.name == sighting.Groups[1].Value);
            // ユキガエル lives only in Hokkaido and ミドリコウラ only in Tokyo; the others in both.
            Assert.NotEqual(pond.prefecture == WeatherCore.Prefecture.Tokyo ? "ユキガエル" : "ミドリコウラ", sighting.Groups[2].Value);
            Assert.Contains(sighting.Groups[2].Value, new[] { "ソラメダカ", "ユキガエル", "ヌシナマズ", "アカツメザリ", "ミドリコウラ" });

            // This happens only on the second pass: pond "2" with NA009 shows up below as けやき公園の池
            // and ヌシナマズ.
            if (mass) { EventCore.Instance.m_MassGenerationData = new EventCore.MassGenerationEvent("2", "NA009"); }
            host.Execute("tick 15.2");
            host.Execute("call MapInfoControl EndInfo");
        }
        Assert.Equal(new[] { "けやき公園の池 に / ヌシナマズ が大量発生中！" }, Shown("MapCanvas/MapInfo/Message"));
        Assert.Equal(Color.red, GameObject.Find("MapCanvas/MapInfo/Message").GetComponent<Text>().color);
    }

    /// <summary>
    /// A MESSAGEINFO record with a fishpoint reward opens its window on the first Map visit only
    /// and pays its 300 once; after a relaunch the message is not queued again.
    /// </summary>
    [Fact]
    public void AnOperatorMessageOpensOnTheMapAndItsRewardIsGrantedOnce()
    {
        ServerRecords("MESSAGEINFO", "[{'01_MESSAGENUMBER':1,'02_MESSAGETITLE':'お詫び','03_MESSAGE':'ご迷惑をおかけしました','04_REWARDTYPE':'fishpoint','05_REWARDCOUNT':300,'06_MESSAGEACTIVE':true}]");
        var host = Launch();
        host.Execute("tick 0.2");
        // With today as the login time, no login bonus is paid, so the fish points below are the
        // reward alone; saving pond 2 means no unlock card.
        ES2.Save(DateTime.Now, LoginTime);
        PondCore.Instance.SaveUnlockPond(2);
        for (int visit = 0; visit < 2; visit++)
        {
            host.Execute("scene Map");
            host.Execute("tick 1.1");
            Assert.Equal(visit == 0, On("UserMessageWindow", "IsOpen"));
            if (visit == 0)
            {
                Assert.Equal(new[] { "お詫び" }, Shown("MapCanvas/UserMessageWindow/MessageTitle"));
                Assert.Equal(new[] { "300" }, Shown("MapCanvas/UserMessageWindow/RewardText"));
                host.Execute("press OK");
                Assert.False(On("UserMessageWindow", "IsOpen"));
            }
            Assert.Equal(300, PlayerCore.Instance.GetFishPoint());
        }
        // After Engine.Reset and a relaunch, m_UpdateInfos is empty, so the message already seen
        // is not offered again.
        Engine.Reset();
        Launch().Execute("tick 0.2");
        Assert.Empty(UserMessageCore.Instance.m_UpdateInfos);
    }

    /// <summary>
    /// Reward 1 gives 500 at 100 points and reward 2 gives 3 at 200 points. With 150 event points
    /// only reward 1 can be claimed. After the claim its row reads 獲得済み and stays disabled on the
    /// next visit.
    /// </summary>
    [Fact]
    public void TheWeeklyEventListsItsRewardsAndGrantsAReachedOneOnce()
    {
        ServerRecords("EVENTSETTING", "[{'01_EVENTTYPE':'W1','02_EVENTTITLE':'春の救出週間','03_EVENTACTIVE':true,'04_EVENTPOND':0}]");
        ServerRecords("EVENTREWARD", "[{'01_REWARDNUMBER':1,'02_REWARDTYPE':'0','03_REWARDTYPENUMBER':0,'04_REWARDCOUNT':500,'05_EVENTPOINT':100,'06_REWARDCAPTURETYPENUMBER':0},"
            + "{'01_REWARDNUMBER':2,'02_REWARDTYPE':'1','03_REWARDTYPENUMBER':0,'04_REWARDCOUNT':3,'05_EVENTPOINT':200,'06_REWARDCAPTURETYPENUMBER':0}]");
        var host = Launch();
        host.Execute("tick 0.3");
        PlayerCore.Instance.AddEventPoint("W1", 150);
        ES2.Save(DateTime.Now, LoginTime);
        PondCore.Instance.SaveUnlockPond(2);
        for (int visit = 0; visit < 2; visit++)
        {
            host.Execute("scene Map");
            host.Execute("tick 1.1");
            Assert.NotNull(GameObject.Find("MapCanvas/WeeklyEvent/EventButton"));
            Assert.Equal(new[] { "春の救出週間" }, Shown("MapCanvas/WeeklyEvent/WeeklyEventTitle"));
            Assert.Equal(new[] { "150 ポイント" }, Shown("MapCanvas/WeeklyEvent/WeeklyEventPoint"));
            // Rows are read in display order, highest point threshold first, as "points count
            // button-text interactable".
            var rows = UnityEngine.Object.FindObjectOfType<WeeklyEvent>().GetComponentsInChildren<WeeklyEventNode>()
                .Select(n => n.m_EventPointText.text + " " + n.m_EventRewardCountText.text + " " + n.m_EventRewardGetButtonText.text + " " + n.m_EventRewardGetButton.interactable);
            Assert.Equal(new[] { "200 ポイント 3 受け取る False", "100 ポイント 500 " + (visit == 0 ? "受け取る True" : "獲得済み False") }, rows);
            if (visit == 0) { host.Execute("press 受け取る"); }
            Assert.Equal(500, PlayerCore.Instance.GetFishPoint());
            // The key of the claimed flag is the event type plus the reward number: "W1" + "1" =
            // "W11".
            Assert.True(PlayerCore.Instance.GetEventReward("W11"));
        }
    }

    /// <summary>
    /// Substring(36) cuts off the prefix "UiCore/SystemWindow(Clone)/Message: ", which is 36
    /// characters long. Single fails unless exactly one system window message is shown, so callers
    /// close the window with PushYes before the next message.
    /// </summary>
    static string Message()
    {
        return Host.Texts().Single(t => t.StartsWith("UiCore/SystemWindow(Clone)/Message: ")).Substring(36);
    }

    /// <summary>
    /// Each gift is saved as "title,count,type;", with FishPoint as 1, Diamond as 2 and Battery as
    /// 3. ReceiveItem takes a zero-based index, so 1 is the diamonds. AllReceiveItem adds up each
    /// type, here 100 + 50 = 150 fish points and one battery, and empties the saved box.
    /// </summary>
    [Fact]
    public void TheGiftBoxKeepsGiftsAndHandsThemOutOneOrAll()
    {
        var host = Open("Map");
        host.Execute("call MessageBoxCore SetMessageBox お詫び 100 FishPoint");
        host.Execute("call MessageBoxCore SetMessageBox 記念 2 Diamond");
        host.Execute("call MessageBoxCore SetMessageBox 追加 50 FishPoint");
        host.Execute("call MessageBoxCore SetMessageBox 予備 1 Battery");
        Assert.Equal("お詫び,100,1;記念,2,2;追加,50,1;予備,1,3;", ES2.Load<string>("SData?tag=MESSAGE_BOX"));
        host.Execute("call MessageBoxCore ReceiveItem 1");
        Assert.Equal("アイテムを受け取りました / Diamondを2獲得", Message());
        Assert.Equal("お詫び,100,1;追加,50,1;予備,1,3;", ES2.Load<string>("SData?tag=MESSAGE_BOX"));
        Assert.Equal(2, PlayerCore.Instance.GetDiamond());
        Assert.Equal(0, PlayerCore.Instance.GetFishPoint());
        host.Execute("call NormalPopUpWindow PushYes");
        host.Execute("call MessageBoxCore AllReceiveItem");
        Assert.Equal("以下のアイテムを獲得しました / FishPoint:150 / Battery:1 / ", Message());
        Assert.Equal("", ES2.Load<string>("SData?tag=MESSAGE_BOX"));
        Assert.Equal(150, PlayerCore.Instance.GetFishPoint());
        // The received battery is stored as BATTERY0.
        Assert.Equal("乾電池", ItemCore.Instance.GetBatteryItem("BATTERY0").name);
        host.Execute("call NormalPopUpWindow PushYes");
        host.Execute("call MessageBoxCore AllReceiveItem");
        // An empty box gives its own message instead of a list.
        Assert.Equal("受け取れるアイテムがありません！", Message());
    }

    /// <summary>
    /// The sliders run BGM, SE, voice. Moving them and switching off the push toggle saves each
    /// value, sets the sound managers after one tick, and restores the values on the next load.
    /// </summary>
    [Fact]
    public void OptionsSaveTheVolumesAndPushAndApplyThemToTheSoundManagers()
    {
        var host = Open("Map");
        var sliders = UnityEngine.Object.FindObjectOfType<Option>().GetComponentsInChildren<Slider>();
        Assert.Equal(new[] { 0.1f, 0.3f, 1f }, sliders.Select(s => s.value));
        sliders[0].value = 0.5f;
        sliders[1].value = 0.6f;
        sliders[2].value = 0.7f;
        UnityEngine.Object.FindObjectOfType<Option>().GetComponentInChildren<Toggle>().isOn = false;
        host.Execute("tick");
        Assert.Equal(0.5f, SoundManager.Instance.volume.bgm);
        Assert.Equal(0.6f, SoundManager.Instance.volume.se);
        Assert.Equal(0.7f, SoundVoiceManager.Instance.volume.se);
        // A looping source on SoundManager plays at the new BGM volume.
        Assert.Contains(0.5f, SoundManager.Instance.GetComponents<AudioSource>().Where(s => s.loop).Select(s => s.volume));
        host.Execute("scene Map");
        Assert.Equal(new[] { 0.5f, 0.6f, 0.7f }, UnityEngine.Object.FindObjectOfType<Option>().GetComponentsInChildren<Slider>().Select(s => s.value));
        Assert.False(PlayerCore.Instance.GetPushValue());
        Assert.False(UnityEngine.Object.FindObjectOfType<Option>().GetComponentInChildren<Toggle>().isOn);
    }

    /// <summary>
    /// An empty name passes and shows a blank name. "testbadword" and a run of five digits fail as
    /// bad words, while four digits pass. The 11-character name fails as too long.
    /// </summary>
    [Theory]
    [InlineData("", "名前の入力に成功しました！ / あなたの名前は / です")]
    [InlineData("testbadword", "不適切なワードです")]
    [InlineData("たろう12345", "不適切なワードです")]
    [InlineData("とても長い名前なのです", "名前が長すぎます")]
    [InlineData("たろう1234", "名前の入力に成功しました！ / あなたの名前は / たろう1234です")]
    public void TheNameCheckRejectsBadWordsDigitRunsAndLongNames(string _name, string _message)
    {
        var host = Open("Map");
        UnityEngine.Object.FindObjectOfType<NameCheck>().GetComponentInChildren<InputField>().text = _name;
        host.Execute("press NameSet");
        Assert.Equal(_message, Message());
    }

    /// <summary>
    /// The HUD stays hidden after launch and on Start. On Map it shows 1234 fish points, 7 diamonds
    /// and, for 450 rank points, Rank 3 with the gauge at 0.75 and the MedalIron sprite.
    /// </summary>
    [Fact]
    public void TheHudShowsThePlayersStateOnEachLoadAndHidesWhereTheSceneSaysSo()
    {
        var host = Launch();
        // Finding the parent first and then using transform.Find reaches the HUD even while it is
        // inactive, which GameObject.Find alone could not.
        Assert.False(GameObject.Find("PlayerCore").transform.Find("HUD").gameObject.activeSelf);
        PlayerCore.Instance.AddFishPoint(1234);
        PlayerCore.Instance.AddUserRankPoint(450);
        AppC.ItemStore.AddItemCount("diamond", 7);
        host.Execute("scene Map");
        Assert.Equal(new[] { "PlayerCore/HUD/FishPoint: 1234", "PlayerCore/HUD/Diamond: 7", "PlayerCore/HUD/Rank: Rank 3" }, Host.Texts().Where(t => t.StartsWith("PlayerCore/HUD/")));
        Assert.Equal(0.75f, PlayerCore.Instance.m_UserRankGauge.fillAmount);
        Assert.Equal("MedalIron", PlayerCore.Instance.m_Medal.sprite.name);
        host.Execute("scene Start");
        Assert.False(GameObject.Find("PlayerCore").transform.Find("HUD").gameObject.activeSelf);
    }
}
