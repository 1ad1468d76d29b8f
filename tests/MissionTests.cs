using System.Linq;
using UnityEngine.UI;
using Xunit;

/// <summary> The missions: event and daily rows with their progress; a daily reward is granted once. </summary>
public class MissionTests : GameTest
{
    [Fact]
    public void MissionsShowEventAndDailyProgressAndADailyRewardIsGrantedOnce()
    {
        ServerRecords("EVENTSETTING", "[{'01_EVENTTYPE':'E1','02_EVENTTITLE':'Off','03_EVENTACTIVE':false,'04_EVENTPOND':0}]");
        ServerRecords("MONTHLY", "[{'Number':1,'Target':'NA003','CaptureLimit':5,'Incentive':'1','IncentiveTypeNumber':0,'IncentiveCount':3}]");
        ServerRecords("ONAIR", "[{'Number':1,'Target':'AL011','CaptureLimit':2,'Incentive':'1','IncentiveTypeNumber':0,'IncentiveCount':3}]");
        var host = Open("Mission");
        host.Execute("tick 0.5");
        host.Execute("call EventCore SaveEventMission Monthly 0 3");
        // The rescue round counts captures; the count stops at the limit (7 + 5 of 10).
        host.Execute("call MissionCore UpdateMission 0 7");
        host.Execute("call MissionCore UpdateMission 0 5");
        host.Execute("call MissionCore UpdateMission 1 4");
        host.Execute("scene Mission");
        host.Execute("call Mission CreateMissionNode");
        var texts = Host.Texts();
        Assert.Equal(new[] { "ミドリコウラ を 2匹 捕獲せよ! 0/2", "ユキガエル を 5匹 捕獲せよ! 3/5" }, new[] { "OnAir", "Monthly" }.Select(row =>
            string.Join(" ", texts.Where(t => t.StartsWith("UICanvas/MissionContent/" + row + "MissionNode(Clone)/")).Select(t => t.Split(new[] { ": " }, 2, System.StringSplitOptions.None)[1]))));
        var rows = Build.All<MissionNode>().Where(n => n.transform.parent.name == "Mission").ToList();
        Assert.Equal(new[] { "10/10", "4/10", "0/10" }, rows.Select(n => n.m_MissionProgressTest.text));
        var buttons = rows.Select(n => (Button)Build.Get(n, "m_RewardButton")).ToList();
        Assert.Equal(new[] { true, false, false }, buttons.Select(b => b.interactable));

        Click(buttons[1]);
        Assert.Equal(0, PlayerCore.Instance.GetFishPoint());
        Click(buttons[0]);
        Assert.Equal(100, PlayerCore.Instance.GetFishPoint());
        Assert.Contains("UICanvas/ItemEffect/ItemName: フィッシュポイント100", Host.Texts());
        rows[0].GetReward();
        Assert.Equal(100, PlayerCore.Instance.GetFishPoint());

        host.Execute("scene Mission");
        host.Execute("call Mission CreateMissionNode");
        var claimed = Build.All<MissionNode>().First(n => n.transform.parent.name == "Mission");
        Assert.False(((Button)Build.Get(claimed, "m_RewardButton")).interactable);
        Assert.Equal("獲得済み", ((Text)Build.Get(claimed, "m_RewardButtonText")).text);
    }
}
