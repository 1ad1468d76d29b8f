/*
 * Seeds the MONTHLY and ONAIR server tables, plays the day's first Map visit, records mission
 * progress through MissionCore and EventCore calls, and then checks the Mission scene's rows and
 * the Map's daily reward buttons.
 */
using System.Linq;
using UnityEngine.UI;
using Xunit;

/// <summary> The missions: event and daily rows with their progress; a daily reward is granted once. </summary>
public class MissionTests : GameTest
{
    /// <summary>
    /// The prefix match has no ": ", so every text under the path counts; splitting at the first ":
    /// " keeps any later colon in the text.
    /// </summary>
    static string[] Rows(string _path)
    {
        return Host.Texts().Where(t => t.StartsWith(_path)).Select(t => t.Split(new[] { ": " }, 2, System.StringSplitOptions.None)[1]).ToArray();
    }

    [Fact]
    public void MissionsShowEventAndDailyProgressAndADailyRewardIsGrantedOnce()
    {
        ServerRecords("MONTHLY", "[{'Number':1,'Target':'NA003','CaptureLimit':5,'Incentive':'1','IncentiveTypeNumber':0,'IncentiveCount':3}]");
        ServerRecords("ONAIR", "[{'Number':1,'Target':'AL011','CaptureLimit':2,'Incentive':'1','IncentiveTypeNumber':0,'IncentiveCount':3}]");
        var host = Launch();
        // The day's first visit to the map (after its unlock card) gives the login bonus and sets the daily missions.
        foreach (var step in new[] { "scene Map", "tick 0.2", "call UnlockEvent UnlockAnimButton", "tick 1.1", "press Next", "call LoginBonus CloseLoginPanel" }) { host.Execute(step); }
        var points = PlayerCore.Instance.GetFishPoint();
        // The rescue round counts captures; the count stops at the limit (7 + 5 of 10).
        host.Execute("call MissionCore UpdateMission 0 7");
        host.Execute("call MissionCore UpdateMission 0 5");
        // Daily mission 1 reaches 4 of 10 and daily mission 2 stays at 0; the monthly event
        // mission gets 3 of 5.
        host.Execute("call MissionCore UpdateMission 1 4");
        host.Execute("call EventCore SaveEventMission Monthly 0 3");
        host.Execute("scene Mission");
        Assert.Equal(new[] { "ミドリコウラ を 2匹 捕獲せよ!", "0/2", "ユキガエル を 5匹 捕獲せよ!", "3/5" }, Rows("UICanvas/MissionContent/OnAirMissionNode").Concat(Rows("UICanvas/MissionContent/MonthlyMissionNode")));
        Assert.Equal(new[] { "10/10", "4/10", "0/10" }, Rows("UICanvas/MissionContent/DairyMissionNode(Clone)/MissionProgressTest"));

        host.Execute("scene Map");
        host.Execute("tick 1.1");
        var rows = Build.All<MissionNode>();
        var buttons = rows.Select(n => (Button)Build.Get(n, "m_RewardButton")).ToList();
        // Only the full daily mission can be claimed. Clicking an unfinished one pays nothing, the
        // claim pays 100, and calling GetReward again pays nothing more.
        Assert.Equal(new[] { true, false, false }, buttons.Select(b => b.interactable));
        Click(buttons[1]);
        Assert.Equal(points, PlayerCore.Instance.GetFishPoint());
        Click(buttons[0]);
        Assert.Equal(points + 100, PlayerCore.Instance.GetFishPoint());
        Assert.Contains("MapCanvas/ItemEffect/ItemName: フィッシュポイント100", Host.Texts());
        rows[0].GetReward();
        Assert.Equal(points + 100, PlayerCore.Instance.GetFishPoint());

        // After a reload the claimed row stays disabled and reads 獲得済み.
        host.Execute("scene Map");
        host.Execute("tick 1.1");
        var claimed = Build.All<MissionNode>()[0];
        Assert.False(((Button)Build.Get(claimed, "m_RewardButton")).interactable);
        Assert.Equal("獲得済み", ((Text)Build.Get(claimed, "m_RewardButtonText")).text);
    }
}
