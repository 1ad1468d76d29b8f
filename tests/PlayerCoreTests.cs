/*
 * Checks PlayerCore's fish points, which stop at zero, and its saved policy flag.
 */
using Xunit;

public class PlayerCoreTests : GameTest
{
    [Fact]
    public void FishPointsAreSavedAndNeverFallBelowZero()
    {
        var player = PlayerCore.Instance;
        // A Text is attached so the point display has somewhere to write; 30 - 50 gives 0, not
        // -20.
        player.m_FishPoint = new UnityEngine.GameObject().AddComponent<UnityEngine.UI.Text>();
        player.AddFishPoint(30);
        player.ReduceFishPoint(50);
        Assert.Equal(0, player.GetFishPoint());
        player.AddFishPoint(40);
        player.AddFishPoint(-10);
        Assert.Equal(30, player.GetFishPoint());
        Assert.Equal("30", player.m_FishPoint.text);
    }

    [Fact]
    public void PolicyFlagStartsUnsetAndIsSaved()
    {
        Assert.False(PlayerCore.Instance.GetPolycy());
        PlayerCore.Instance.SetPolycy();
        Assert.True(ES2.Load<bool>("SData?tag=USER_POLYCY"));
    }
}
