using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The tutorial, scene by scene as the saved phase resumes it from the title: each scene's tasks
/// move on by taps (messages) or by the actions they wait for, grant the tutorial's items, save the
/// next phase, and the scene names follow the phase.
/// </summary>
public class TutorialTests : GameTest
{
    const string Pond = "はじまりの池";

    /// <summary> Starts from the title at a saved phase (nothing to download), as a player coming back does, past the start delay. </summary>
    Host Resume(int _phase)
    {
        System.IO.Directory.CreateDirectory(System.IO.Path.Combine(m_Dir, "bundles"));
        var host = Launch();
        PlayerCore.Instance.SetTutorialFase(_phase);
        host.Execute("call StartSetting KiyakuYes");
        host.Execute("call StartSetting TransitionLoadScene");
        host.Execute("tick 2");
        return host;
    }

    static string Message()
    {
        return Host.Texts().Last(t => t.StartsWith("TutorialCanvas/MessageFlame/Message: ")).Split(new[] { ": " }, 2, System.StringSplitOptions.None)[1];
    }

    static string Scene()
    {
        return SceneManager.GetActiveScene().name;
    }

    /// <summary> The saved items of a kind (tags KIND0 to KIND99). </summary>
    static int Items(string _kind)
    {
        return Enumerable.Range(0, 100).Count(i => ES2.Exists("SData?tag=" + _kind + i + "&encrypt=true&encryptiontype=obfuscate&password=IKMZ"));
    }

    [Fact]
    public void TheFirstMapMovesOnOnlyByTheActionItWaitsForAndPhaseOneSendsThePickedPondToTheFirstTutorialPond()
    {
        var host = Resume(0);
        Assert.Equal("TutorialMap1", Scene());
        host.Execute("tick 3");
        Assert.Equal("ようこそ、池の地図へ！新しい池が見つかったよ。「次へ」をおしてね", Message());
        host.Execute("tap 375 1100");
        host.Execute("press ListButton");
        Assert.StartsWith("ようこそ", Message());

        host.Execute("call UnlockEvent NextPond");
        host.Execute("press ListButton");
        Assert.Equal(0, PlayerCore.Instance.GetTutorialFase());
        host.Execute("press " + Pond);
        host.Execute("tick 3");
        Assert.Equal("水をぬいて、池の生き物をたすけに行こう！", Message());
        Assert.Equal(1, PlayerCore.Instance.GetTutorialFase());
        host.Execute("press GoPond");
        Assert.Equal("TutorialPond1", Scene());
    }

    /// <summary> Goes to the first pond at a phase, as the map's pond button does, past the start delay. </summary>
    static Host EnterPond(Host _host, int _phase)
    {
        PlayerCore.Instance.SetTutorialFase(_phase);
        _host.Execute("call PondCore LoadSceneChange 1");
        _host.Execute("tick 3");
        return _host;
    }

    /// <summary>
    /// The pumps replace a hand pump already owned; the one dragged to the slot drains the pond; the
    /// flash's event saves phase 2 and reopens the pond, draining on, as the second tutorial pond.
    /// </summary>
    [Fact]
    public void TheFirstTutorialPondGivesPumpsDrainsWithOneAndItsFlashReopensItAsTheSecond()
    {
        var host = EnterPond(Launch(), 1);
        Assert.Equal("TutorialPond1", Scene());
        ItemCore.Instance.AddItem(ItemCore.ItemType.PullOut, 0, 1);
        host.Execute("tap 375 1100");
        host.Execute("press 受け取る");
        Assert.Equal(3, Items("PULLOUT"));
        Assert.Contains("ItemEffect/ItemName: 小型ポンプ", Host.Texts());
        host.Execute("tap 100 100");
        host.Execute("drag 150 400 600 400");
        host.Execute("press Confirm");
        Assert.Equal(1, PondCore.Instance.GetTrapToralPower(Pond));

        host.Execute("call TutorialFlash FlashLog");
        Assert.Equal("TutorialPond2", Scene());
        Assert.Equal(2, PlayerCore.Instance.GetTutorialFase());
        Assert.True(TimeCore.Instance.IsPondTimer(Pond));
    }

    /// <summary>
    /// The second pond saves phase 3, so its rescue button (the pond drained while away) opens the
    /// tutorial round. There the nets replace a net already owned, the window comes by the task's
    /// event, the waves hold, time stops while the first catch is praised, then the round ends with
    /// that catch; the result board saves phase 4 and Home is the second tutorial map.
    /// </summary>
    [Fact]
    public void TheTutorialRoundGivesNetsHoldsItsWavesEndsAfterTheFirstCatchAndLeadsToTheSecondMap()
    {
        var host = Launch();
        PondCore.Instance.SavePondAmountWater(30, Pond);
        EnterPond(host, 2);
        host.Execute("tap 375 1100");
        Assert.Equal(3, PlayerCore.Instance.GetTutorialFase());
        host.Execute("tap 400 100");
        Assert.Equal("TutorialFrick1", Scene());
        ItemCore.Instance.AddItem(ItemCore.ItemType.Capture, 0, 1);
        // Time stopped during the start delay (as a first task's event may do) still lets the first message show.
        host.Execute("call TutorialManager TutorialStopTime");
        host.Execute("tick 3");
        Assert.Equal("ここは救出ラウンド。池の生き物をたすけよう！", Message());
        host.Execute("call TutorialManager TutorialStartTime");
        host.Execute("tap 375 1100");
        Assert.False(FrickWindow.main.m_IsBasePlay);
        host.Execute("press 受け取る");
        Assert.Equal(3, Items("CAPTURE"));
        Assert.True(FrickWindow.main.m_IsBasePlay);
        host.Execute("drag 150 250 600 250");
        host.Execute("call FrickWindow PondFrickStart");
        foreach (var step in new[] { "CountThree", "CountTwo", "CountOne", "ChangeStartFont", "StartEffectEnd" }) { host.Execute("call ReadyEffect " + step); }
        for (int i = 0; i < 20 && Time.timeScale > 0f; i++)
        {
            var fish = Object.FindObjectsOfType<FishMove>().FirstOrDefault(f => !f.GetCatchStutas() && Mathf.Abs(f.transform.position.x) < 2.3f && f.transform.position.y > -1.5f && f.transform.position.y < 3f);
            if (fish == null) { host.Execute("tick 1"); continue; }
            var p = Camera.main.WorldToScreenPoint(fish.transform.position + new Vector3(0f, -0.5f, 0f));
            host.Execute("drag " + (int)p.x + " " + ((int)p.y + 40) + " " + (int)p.x + " " + (int)p.y + " 0.2");
            host.Execute("tick 3");
        }
        Assert.Equal(0f, Time.timeScale);
        Assert.Contains("FrickManager/WaveText: WAVE 0", Host.Texts());
        host.Execute("tap 375 1100");
        host.Execute("tap 375 1100");
        Assert.True(FrickManager.main.m_FrickEnd);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(CollectionCore.Instance.GetCreatureTotalCount("NA001") > 0);

        host.Execute("tick 3");
        host.Execute("call ResultObject StartRankCount");
        host.Execute("tick 4");
        Assert.Equal(4, PlayerCore.Instance.GetTutorialFase());
        host.Execute("tap 200 100");
        Assert.Equal("TutorialMap2", Scene());
    }

    /// <summary> A tap completes a message being typed, the next moves on; the bonus is ten diamonds; phase 5 leads to the map proper. </summary>
    [Fact]
    public void TheSecondMapGivesTheBonusDiamondsAndPhaseFiveOpensTheMap()
    {
        var host = Resume(4);
        Assert.Equal("TutorialMap2", Scene());
        host.Execute("tick 0.6");
        host.Execute("tap 375 1100");
        Assert.Equal("おかえり！はじめての救出、おつかれさま", Message());
        host.Execute("tap 375 1100");
        host.Execute("press 受け取る");
        Assert.Equal(10, PlayerCore.Instance.GetDiamond());
        Assert.Contains("PlayerCore/HUD/Diamond: 10", Host.Texts());
        host.Execute("tick 3");
        Assert.Equal(5, PlayerCore.Instance.GetTutorialFase());
        host.Execute("tap 375 1100");
        Assert.Equal("Map", Scene());
    }
}
