/*
 * Exercises the start-up checks, rankings, house ads, events, save transfer, bundle download and
 * weather overrides against a file-backed store under the test folder. Each test puts records,
 * store files or bundle folders in place before Launch or Open, because the fetches run as the
 * scene starts. It then ticks the host or calls handlers by name. The results are read from three
 * places: the system window's message, the singletons' fields and the active scene's name or
 * handle.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary> The jobs that read or write the backend store (start-up checks, rankings, house ads, events, save transfer). </summary>
public class ServerTests : GameTest
{
    /// <summary> Puts a bundle holding one data asset (its JSON) in the bundle store. </summary>
    void Bundle(string _bundle, string _asset, string _json)
    {
        // Writes the asset as bundles/<bundle>/<asset>.json and turns single quotes into double
        // quotes, so the inline JSON needs no escapes. For example, {'pondID':'5'} is written as
        // {"pondID":"5"}.
        var dir = Path.Combine(m_Dir, "bundles", _bundle);
        Directory.CreateDirectory(dir);
        File.WriteAllText(Path.Combine(dir, _asset + ".json"), _json.Replace('\'', '"'));
    }

    /// <summary> An empty scene of that name, where the host has none yet, so that going there can be seen. </summary>
    static void Placeholder(string _scene)
    {
        // Registers the scene only when it is absent, so the same name can be asked for again on
        // one engine.
        if (!Engine.HasScene(_scene)) { Engine.RegisterScene(_scene, () => { }); }
    }

    string Store(string _name = "")
    {
        // With the default empty name, Path.Combine drops the empty part and returns the ncmb
        // folder itself.
        return Path.Combine(m_Dir, "ncmb", _name);
    }

    /// <summary> The first 24 bytes of a PNG of that size: enough for the banner's size and the texture's. </summary>
    static byte[] Png(int _width, int _height)
    {
        // Copies the header bytes, then writes the width at offset 16 and the height at 20. Each
        // value takes BitConverter's bytes in reverse order, which puts the most significant byte
        // first on a little-endian host: 640 becomes 00 00 02 80.
        var bytes = new byte[24];
        new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10, 0, 0, 0, 13, (byte)'I', (byte)'H', (byte)'D', (byte)'R' }.CopyTo(bytes, 0);
        BitConverter.GetBytes(_width).Reverse().ToArray().CopyTo(bytes, 16);
        BitConverter.GetBytes(_height).Reverse().ToArray().CopyTo(bytes, 20);
        return bytes;
    }

    static string Message()
    {
        // Returns the text of the system window's message, or null when none is shown.
        // SingleOrDefault throws if two such texts are present at once.
        return Host.Texts().SingleOrDefault(t => t.StartsWith("UiCore/SystemWindow(Clone)/Message: "));
    }

    [Fact]
    public void ANewerVersionAsksForTheUpdateAndBlocksTheStartWhileNewMessagesAreKept()
    {
        // Of the two message records also marked active, message 3 is saved as received first, and
        // message 2 is inactive. So only Hello counts as new.
        ServerRecords("UPDATEINFO", "[{'01_DEVICETYPE':'Ios','02_BUILDNUMBER':'2.0','03_STORELINK':'ios'},{'01_DEVICETYPE':'Android','02_BUILDNUMBER':'1.1','03_STORELINK':'store'}]");
        ServerRecords("MESSAGEINFO", "[{'01_MESSAGENUMBER':1,'02_MESSAGETITLE':'Hello','03_MESSAGE':'m','04_REWARDTYPE':'diamond','05_REWARDCOUNT':5,'06_MESSAGEACTIVE':true},"
            + "{'01_MESSAGENUMBER':2,'02_MESSAGETITLE':'Off','03_MESSAGE':'m','04_REWARDTYPE':'diamond','05_REWARDCOUNT':5,'06_MESSAGEACTIVE':false},"
            + "{'01_MESSAGENUMBER':3,'02_MESSAGETITLE':'Got','03_MESSAGE':'m','04_REWARDTYPE':'diamond','05_REWARDCOUNT':5,'06_MESSAGEACTIVE':true}]");
        new UserMessageCore.MessageInfo("Got", "m", 3, "diamond", 5).SaveReceived();
        var host = Launch();
        host.Execute("tick 0.2");
        Assert.EndsWith("新しいバージョンがリリースされました。 / バージョンアップをおこなってください", Message());
        Assert.True(UpdateInfoCore.Instance.m_MustUpdate);
        Assert.Equal(new[] { "Hello" }, UserMessageCore.Instance.m_UpdateInfos.Select(m => m.MessageTitle));
        Assert.True(UserMessageCore.Instance.m_NewMessage);

        // Dismissing the notice and accepting the terms still leaves the load transition on Start
        // while m_MustUpdate is set, and a message window is shown again.
        host.Execute("call NormalPopUpWindow PushYes");
        host.Execute("call StartSetting KiyakuYes");
        host.Execute("call StartSetting TransitionLoadScene");
        host.Execute("tick 0.5");
        Assert.Equal("Start", SceneManager.GetActiveScene().name);
        Assert.NotNull(Message());
    }

    [Theory]
    [InlineData("[]", false)]
    [InlineData("[{'01_DEVICETYPE':'Android','02_BUILDNUMBER':'1.0','03_STORELINK':'store'},{'01_DEVICETYPE':'Android','02_BUILDNUMBER':'0.95','03_STORELINK':'store'},{'01_DEVICETYPE':'Ios','02_BUILDNUMBER':'2.0','03_STORELINK':'ios'}]", false)]
    [InlineData("[{'01_DEVICETYPE':'Android','02_BUILDNUMBER':'1.1','03_STORELINK':''}]", true)]
    public void WithoutAStoreLinkOrANewerVersionTheGameStarts(string _updateInfo, bool _notice)
    {
        // Row one has no records. Row two lists Android builds 1.0 and 0.95 and shows no notice.
        // Row three shows the notice for build 1.1, but with an empty store link the transition
        // still reaches AssetLoad.
        ServerRecords("UPDATEINFO", _updateInfo);
        // On a device whose locale writes decimals with a comma, as the versions are written (with a dot).
        var culture = Thread.CurrentThread.CurrentCulture;
        Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
        // The culture is per thread, so it is restored in finally even when an assertion fails;
        // otherwise later tests on this thread would parse under de-DE.
        try
        {
            var host = Launch();
            host.Execute("tick 0.2");
            Assert.Equal(_notice, Message() != null);
            if (_notice) { host.Execute("call NormalPopUpWindow PushYes"); }
            host.Execute("call StartSetting KiyakuYes");
            host.Execute("call StartSetting TransitionLoadScene");
            Assert.Equal("AssetLoad", SceneManager.GetActiveScene().name);
        }
        finally { Thread.CurrentThread.CurrentCulture = culture; }
    }

    [Theory]
    [InlineData("UPDATEINFO", "not json", "Start", null)]
    [InlineData("MESSAGEINFO", "not json", "Start", null)]
    [InlineData("RANKING", "not json", "Start", null)]
    [InlineData("ADVERTISEMENT", "not json", "Start", null)]
    [InlineData("ADVERTISEMENT", "[{'Number':1,'FileName':'gone.png','URL':'None'}]", "Start", null)]
    [InlineData("EVENTSETTING", "not json", "Start", "call EventCore GetAllEventData")]
    [InlineData("MONTHLY", "not json", "Start", "call EventCore GetAllEventData")]
    [InlineData("MIGRATION", "not json", "Migration", "call DataMigration SendMigrationCode")]
    [InlineData("WEATHER", "not json", "Start", null)]
    [InlineData("AssetBundle", "not json", "AssetLoad", null)]
    public void AFailedFetchShowsItsMessageAndGoesBackToTheTitle(string _class, string _records, string _scene, string _call)
    {
        // Each row breaks one record class, or in one row points an ad at a file the store lacks,
        // and opens the scene that reads it. The event and migration fetches run only once their
        // handler is called.
        ServerRecords(_class, _records);
        var host = Open(_scene);
        if (_call != null) { host.Execute(_call); }
        host.Execute("tick 0.5");
        // Either of the two failure texts is accepted, with or without the full stop.
        Assert.Matches("^UiCore/SystemWindow\\(Clone\\)/Message: (データが取得|サーバーへ接続)できませんでした。? / タイトルへ戻ります$", Message());
        // The handle is kept because most rows already start in Start. A new handle after PushYes
        // proves that Start was loaded again and the scene did not just stay put.
        var scene = SceneManager.GetActiveScene().handle;
        host.Execute("call NormalPopUpWindow PushYes");
        Assert.Equal("Start", SceneManager.GetActiveScene().name);
        Assert.NotEqual(scene, SceneManager.GetActiveScene().handle);
    }

    [Fact]
    public void RankingCoreFetchesTheLowestThreeRankClassesInOrder()
    {
        // The four classes arrive unordered. The core keeps the three lowest DIVIDE_SCORE values
        // in ascending order (100, 1000, 5000) and drops Top at 20000.
        ServerRecords("RANKING", "[{'NAME':'Gold','FETCH_NAME':'G','DIVIDE_SCORE':5000},{'NAME':'Bronze','FETCH_NAME':'B','DIVIDE_SCORE':100},"
            + "{'NAME':'Top','FETCH_NAME':'T','DIVIDE_SCORE':20000},{'NAME':'Silver','FETCH_NAME':'S','DIVIDE_SCORE':1000}]");
        var host = Launch();
        host.Execute("tick 0.2");
        Assert.Equal(new[] { "Bronze:B:100", "Silver:S:1000", "Gold:G:5000" },
            RankingCore.Instance.m_RankClass.Select(r => r.rankName + ":" + r.rankFetchName + ":" + r.rankDivideScore));
    }

    [Fact]
    public void HouseAdsShowTheBannersInOrderStepThroughThemAndOpenTheirLinks()
    {
        // The banners are shown by Number, not by record order: a at 640 wide, b at 320, c at 480.
        // Banner b's URL is None, and it is the one shown without a link, with its button not
        // interactable.
        ServerRecords("ADVERTISEMENT", "[{'Number':2,'FileName':'b.png','URL':'None'},{'Number':1,'FileName':'a.png','URL':'https://ad.example/a'},"
            + "{'Number':3,'FileName':'c.png','URL':'https://ad.example/c'}]");
        Directory.CreateDirectory(Store("files"));
        File.WriteAllBytes(Store("files/a.png"), Png(640, 200));
        File.WriteAllBytes(Store("files/b.png"), Png(320, 100));
        File.WriteAllBytes(Store("files/c.png"), Png(480, 160));
        var host = Launch();
        host.Execute("tick 0.3");
        var banner = UnityEngine.Object.FindObjectOfType<CustomAdBanner>();
        // Reports the shown sprite's texture width, followed by " link" when the button is
        // interactable.
        Func<string> shown = () => banner.GetComponent<UnityEngine.UI.Image>().sprite.texture.width + (banner.GetComponent<UnityEngine.UI.Button>().interactable ? " link" : "");
        Assert.Equal("640 link", shown());

        var log = Logged(() =>
        {
            host.Execute("call CustomAdBanner LinkURL");
            // Next goes from a to b. Two more presses show c, so the press at c stays on c instead
            // of wrapping. Three presses back from c end on a, so the start holds as well.
            host.Execute("call CustomAdBanner NextAdBanner");
            Assert.Equal("320", shown());
            host.Execute("call CustomAdBanner NextAdBanner");
            host.Execute("call CustomAdBanner NextAdBanner");
            Assert.Equal("480 link", shown());
            host.Execute("call CustomAdBanner LinkURL");
            for (int i = 0; i < 3; i++) { host.Execute("call CustomAdBanner PrevAdBanner"); }
            Assert.Equal("640 link", shown());
        });
        // OpenURL is logged only for the two presses made on a and on c. Substring(22) strips the
        // 22-character "[Application] OpenURL " prefix.
        Assert.Equal(new[] { "https://ad.example/a", "https://ad.example/c" },
            log.Split('\n').Where(l => l.StartsWith("[Application] OpenURL ")).Select(l => l.Substring(22).Trim()));
    }

    [Fact]
    public void EventsLoadTheWeeklyEventItsRewardsTheMassAppearanceAndTheQueuedMissions()
    {
        // E1 is inactive, so the active E2 record becomes the event setting.
        ServerRecords("EVENTSETTING", "[{'01_EVENTTYPE':'E2','02_EVENTTITLE':'Spring','03_EVENTACTIVE':true,'04_EVENTPOND':2},{'01_EVENTTYPE':'E1','02_EVENTTITLE':'Old','03_EVENTACTIVE':false,'04_EVENTPOND':0}]");
        // Rewards come back sorted by number. Type '0' reads as FishPoint and '1' as Diamond.
        ServerRecords("EVENTREWARD", "[{'01_REWARDNUMBER':2,'02_REWARDTYPE':'1','03_REWARDTYPENUMBER':0,'04_REWARDCOUNT':3,'05_EVENTPOINT':200,'06_REWARDCAPTURETYPENUMBER':0},"
            + "{'01_REWARDNUMBER':1,'02_REWARDTYPE':'0','03_REWARDTYPENUMBER':0,'04_REWARDCOUNT':500,'05_EVENTPOINT':100,'06_REWARDCAPTURETYPENUMBER':0}]");
        ServerRecords("MASSGENERATION", "[{'01_PONDID':'0','02_CREATURE':'NA003'},{'01_PONDID':'1','02_CREATURE':'NA001'}]");
        // Each # in the template becomes the mission number and also ends the target, so mission 2
        // targets NA002.
        const string mission = "{'Number':#,'Target':'NA00#','CaptureLimit':5,'Incentive':'0','IncentiveTypeNumber':0,'IncentiveCount':100}";
        ServerRecords("MONTHLY", "[" + mission.Replace("#", "2") + "," + mission.Replace("#", "1") + "]");
        ServerRecords("ONAIR", "[" + mission.Replace("#", "3") + "]");
        ServerRecords("APPEARANCE", "[{'NUMBER':1,'STAGE':'Big pond','CAPTURE':'NA001,NA002','PERCENT':'10,20'}]");
        var host = Launch();
        var events = EventCore.Instance;
        host.Execute("tick 0.5");
        Assert.Equal("E2 Spring True", events.m_EventSettingData.eventCode + " " + events.m_EventSettingData.eventName + " " + events.m_EventSettingData.eventIsActive);
        Assert.Equal(new[] { "1 FishPoint 500 100", "2 Diamond 3 200" },
            events.m_EventRewardList.Select(r => r.rewardNumber + " " + r.GetItemType() + " " + r.rewardCount + " " + r.eventPoint));
        Assert.Equal("1 NA001 True", events.m_MassGenerationData.pondId + " " + events.m_MassGenerationData.massGenerationCreature + " " + events.m_MassGenerationData.isEvent);
        // Of monthly missions 1 and 2, only mission 1 (NA001) is kept, and none goes to the
        // month-head list. The one on-air mission is kept.
        Assert.Equal(new[] { "NA001" }, events.m_MonthlyData.Select(m => m.missionTarget));
        Assert.Empty(events.m_MonthHeadData);
        Assert.Equal(new[] { "NA003" }, events.m_OnAirData.Select(m => m.missionTarget));
        // The monthly check answers true for index 0 and false for index 1.
        Assert.True(events.CheckEventMission(EventCore.EventType.Monthly, 0));
        Assert.False(events.CheckEventMission(EventCore.EventType.Monthly, 1));
        Assert.True(events.CheckAppearanceEvent("Big pond"));
        // CAPTURE and PERCENT are split on commas and paired by position: NA001 with 10 and NA002
        // with 20.
        Assert.Equal(new[] { "NA001:10", "NA002:20" }, events.m_PassChangedFrickData.Select(f => f.createCreatureId + ":" + f.createCreaturePercent));
    }

    [Fact]
    public void WithNoRecordsNoEventIsOnNoRankIsKnownAndNothingIsDownloaded()
    {
        // An empty bundle store and no records: every event and rank list stays at its default and
        // empty.
        Directory.CreateDirectory(Path.Combine(m_Dir, "bundles"));
        Placeholder("TutorialMap1");
        var host = Launch();
        Assert.NotNull(EventCore.Instance);
        host.Execute("tick 0.3");
        Assert.False(EventCore.Instance.m_EventSettingData.eventIsActive);
        Assert.False(EventCore.Instance.m_MassGenerationData.isEvent);
        Assert.Empty(EventCore.Instance.m_EventRewardList);
        Assert.Empty(EventCore.Instance.m_MonthlyData.Concat(EventCore.Instance.m_OnAirData));
        Assert.Empty(RankingCore.Instance.m_RankClass);
        host.Execute("call StartSetting KiyakuYes");
        host.Execute("call StartSetting TransitionLoadScene");
        host.Execute("tick 0.2");
        // With nothing listed for download, no question appears, and the default tutorial phase
        // leads to TutorialMap1.
        Assert.Null(Message());
        host.Execute("tick 1");
        Assert.Equal("TutorialMap1", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void SaveTransferHandsTheSaveToAnotherDataFolderAndLocksThisDevice()
    {
        var host = Open("Migration");
        PlayerCore.Instance.AddFishPoint(500);
        // A code whose record the server fails to save is not issued: the window says so and the device stays open.
        Directory.CreateDirectory(Store("MIGRATION.json"));
        host.Execute("call DataMigration SendMigrationCode");
        host.Execute("tick 0.2");
        Assert.EndsWith("データが取得できませんでした。 / タイトルへ戻ります", Message());
        host.Execute("call NormalPopUpWindow PushYes");
        // Reopening the scene after the failure shows no message, so the device is not locked.
        host.Execute("scene Migration");
        Assert.Null(Message());
        Directory.Delete(Store("MIGRATION.json"));
        // The save bytes are read before the code is issued, so the copy in the store can be
        // compared with them.
        var save = File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "SData"));
        host.Execute("call DataMigration SendMigrationCode");
        host.Execute("tick 0.2");
        // The issued code is 12 lowercase letters or digits. It is the only record, and the save
        // is stored under files/<code>.
        var code = Newtonsoft.Json.Linq.JArray.Parse(File.ReadAllText(Store("MIGRATION.json"))).Single()["Code"].ToString();
        Assert.Matches("^[0-9a-z]{12}$", code);
        Assert.Equal(save, File.ReadAllBytes(Store("files/" + code)));
        Assert.EndsWith("引き継ぎコードを発行しました / " + code, Message());
        host.Execute("call NormalPopUpWindow PushYes");
        Assert.Equal("Start", SceneManager.GetActiveScene().name);
        host.Execute("scene Migration");
        // Once a code is issued, reopening the scene shows the code with the lock message, and
        // every object in m_DisableObjects is inactive.
        Assert.EndsWith(code + " / この端末ではプレイすることができません", Message());
        Assert.DoesNotContain(UnityEngine.Object.FindObjectOfType<DataMigration>().m_DisableObjects, o => o.activeSelf);

        Engine.Reset();
        // Resetting the engine and pointing GAME_DATA_DIR at another folder starts from a separate
        // data folder. ResetDataPath makes persistentDataPath follow it.
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", Path.Combine(m_Dir, "other"));
        Application.ResetDataPath();
        host = Open("Migration");
        Assert.True(GameObject.Find("SendCode").activeSelf);
        // A wrong code comes first, to show that it only reports failure and leaves the stored
        // record and file for the real code.
        foreach (var typed in new[] { "000000000000", code })
        {
            Host.Call("UnityEngine.UI.InputField", "set_text", typed);
            host.Execute("call DataMigration Authentication");
            host.Execute("tick 0.2");
            Assert.EndsWith(typed == code ? "引き継ぎコードを確認しました! / タイトルへ戻ります" : "引き継ぎコードを確認できませんでした", Message());
            host.Execute("call NormalPopUpWindow PushYes");
        }
        // After the real code, the save and its 500 fish points arrive here, the record list is
        // empty and the stored file is deleted, so the code cannot be used twice.
        Assert.Equal(save, File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "SData")));
        Assert.Equal(500, PlayerCore.Instance.GetFishPoint());
        Assert.Equal("[]", File.ReadAllText(Store("MIGRATION.json")));
        Assert.False(File.Exists(Store("files/" + code)));

        host.Execute("scene Migration");
        // DelateData removes SData from this data folder.
        host.Execute("call DataMigration DelateData");
        Assert.False(File.Exists(Path.Combine(Application.persistentDataPath, "SData")));
    }

    [Fact]
    public void DownloadAsksTheSizeThenFetchesAndRegistersTheBundlesWhoseContentIsFoundThenGoesToTheMap()
    {
        // The listed sizes add up to 1200 + 3500000 = 3501200 bytes, which the question shows as
        // 3MB.
        ServerRecords("AssetBundle", "[{'Name':'cd01','Size':1200},{'Name':'ponddata5','Size':3500000}]");
        // The box spans longitudes 135–136 and latitudes 34–35, every hour and month, and Sun
        // weather. The later query at 135.5, 34.7, hour 20 and Sun falls inside it.
        Bundle("bundle_ab_cd01", "cd01", "{'collectionNumber':'cd01','collectionName':'Star beetle','collectionApperData':{'location':{'startLongitude':135,'startLatitude':34,'endLongitude':136,'endLatitude':35},"
            + "'time':{'startTime':0,'endTime':23,'startMonth':1,'endMonth':12},'weather':{'startTemperture':-50,'endTemperture':60,'weather':['Sun']}}}");
        // The pond asset is named PondData5, and its content registers pond 5.
        Bundle("bundle_ab_ponddata5", "PondData5", "{'pondID':'5','name':'Star pond','prefecture':'Oosaka'}");
        Placeholder("Map");
        Placeholder("TutorialFrick1");
        var host = Launch();
        // Phase 5 sends the finished load to Map.
        host.Execute("call PlayerCore SetTutorialFase 5");
        host.Execute("call StartSetting KiyakuYes");
        host.Execute("call StartSetting TransitionLoadScene");
        host.Execute("tick 0.1");
        Assert.EndsWith("3MB / 追加DLCがあります。 / ダウンロードを開始してもよろしいですか？", Message());
        host.Execute("call NormalPopUpWindow PushYes");
        // The count reads 1/2 right after the question is accepted and 2/2 after the tick.
        Assert.Contains("AssetBundleLoader/count: 1/2", Host.Texts());
        host.Execute("tick 0.2");
        Assert.Contains("AssetBundleLoader/notice: COMPLETE", Host.Texts());
        Assert.Contains("AssetBundleLoader/count: 2/2", Host.Texts());
        // cd01 is registered as a collection bundle and ponddata5 lands in the sprite list, each
        // according to the content found in it.
        Assert.Equal(new[] { "bundle_ab_cd01" }, AssetCore.Instance.m_CollectionAssetList);
        Assert.Equal(new[] { "bundle_ab_ponddata5" }, AssetCore.Instance.m_SpriteAssetList);
        Assert.Equal(new[] { 5 }, PondCore.Instance.GetAssetBundlePondIDList());
        Assert.Equal("Star pond", PondCore.Instance.GetAssetBundlePondData("5").name);
        Assert.Equal("Star beetle", CollectionCore.Instance.GetCollectionData("cd01").collectionName);
        Assert.Equal(new[] { "cd01" }, CollectionCore.Instance.GetCreatureCollectionDataList(135.5f, 34.7f, WeatherCore.Prefecture.Oosaka, 20, Weather.Sun).Select(c => c.collectionNumber));
        host.Execute("tick 1");
        Assert.Equal("Map", SceneManager.GetActiveScene().name);

        // The next start finds both bundles downloaded: no question, and on to the tutorial round at phase 3.
        host.Execute("scene Start");
        host.Execute("call PlayerCore SetTutorialFase 3");
        host.Execute("call StartSetting TransitionLoadScene");
        host.Execute("tick 1.3");
        Assert.Equal("TutorialFrick1", SceneManager.GetActiveScene().name);
        // On the second start the already-downloaded cd01 is registered again, so it appears
        // twice.
        Assert.Equal(new[] { "bundle_ab_cd01", "bundle_ab_cd01" }, AssetCore.Instance.m_CollectionAssetList);
    }

    [Fact]
    public void ASavedPondWhoseBundleIsNotDownloadedGoesBackToTheTitle()
    {
        // Pond 51's bundle is downloaded, the saved pond 5's is not (nor listed to download).
        Directory.CreateDirectory(Path.Combine(m_Dir, "bundles"));
        // Pond 51's bundle is placed straight in the cache, so it counts as downloaded without any
        // record.
        var dir = Path.Combine(Caching.CachePath, "bundle_ab_ponddata51");
        Directory.CreateDirectory(dir);
        File.WriteAllText(Path.Combine(dir, "PondData51.json"), "{\"pondID\":\"51\",\"name\":\"Far pond\"}");
        var host = Launch();
        // The saved last pond is 5, which has no bundle, so the load stops with the missing-pond
        // message.
        PondCore.Instance.SaveLastPond(5);
        host.Execute("call PlayerCore SetTutorialFase 5");
        host.Execute("call StartSetting KiyakuYes");
        host.Execute("call StartSetting TransitionLoadScene");
        host.Execute("tick 1");
        Assert.EndsWith("池データが存在しません。 / タイトルへ戻ります", Message());
        host.Execute("call NormalPopUpWindow PushYes");
        Assert.Equal("Start", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void AFailedDownloadOffersRetryWhichFetchesTheBundlesByName()
    {
        // The record lists cd01 but the bundle store is empty, so the first download fails with no
        // count text and shows the Retry button.
        ServerRecords("AssetBundle", "[{'Name':'cd01','Size':1200}]");
        Directory.CreateDirectory(Path.Combine(m_Dir, "bundles"));
        Placeholder("TutorialMap1");
        var host = Open("AssetLoad");
        host.Execute("tick 0.1");
        host.Execute("call NormalPopUpWindow PushYes");
        host.Execute("tick 0.2");
        Assert.Contains("AssetBundleLoader/notice: FAILED", Host.Texts());
        Assert.DoesNotContain(Host.Texts(), t => t.StartsWith("AssetBundleLoader/count"));
        Assert.True(GameObject.Find("RetryButton").activeSelf);

        // Once the bundle exists, Retry fetches it by name into the cache, and the load goes on to
        // TutorialMap1.
        Bundle("bundle_ab_cd01", "cd01", "{'collectionNumber':'cd01'}");
        host.Execute("call AssetBundleLoader Retry");
        host.Execute("tick 1.2");
        Assert.True(Directory.Exists(Path.Combine(Caching.CachePath, "bundle_ab_cd01")));
        Assert.Equal("TutorialMap1", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ServerWeatherOverridesTheTableForItsDateAndHours()
    {
        // Counter weather (DataTests): Tokyo 1 July is Sun at every hour, Tokyo 5 July 12h is heavy rain.
        ServerRecords("WEATHER", "[{'01_Weather':3,'02_Month':7,'03_Day':1,'04_Hour_Start':10,'05_Hour_End':12},{'01_Weather':99,'02_Month':7,'03_Day':5,'04_Hour_Start':12,'05_Hour_End':12}]");
        var host = Launch();
        host.Execute("tick 0.1");
        // Skip(9).Take(5) covers hours 9 to 13. Code 3 turns hours 10–12 into Snow, and hours 9
        // and 13 keep the table's Sun. A year of 2030 still matches, because the record gives only
        // month and day.
        var tokyo = WeatherCore.Instance.GetWeatherList(WeatherCore.Prefecture.Tokyo, new DateTime(2030, 7, 1));
        Assert.Equal("Sun Snow Snow Snow Sun", string.Join(" ", tokyo.Skip(9).Take(5)));
        // Code 99 at 5 July, hour 12, gives Sun, not the table's heavy rain.
        Assert.Equal(Weather.Sun, WeatherCore.Instance.GetTargetWeather(WeatherCore.Prefecture.Tokyo, new DateTime(2024, 7, 5, 12, 0, 0)));
    }
}
