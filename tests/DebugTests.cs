using System.Linq;
using UnityEngine;
using Xunit;

/// <summary> The debug tools in the scenes they act on: the pond's debug window, the scene-name overlay and the debug round's creature viewer. </summary>
public class DebugTests : GameTest
{
    static GameObject Find(string _path)
    {
        return Engine.LiveObjects().Single(g => Host.PathOf(g.transform) == _path);
    }

    /// <summary>
    /// The window opens by its button; the look switch sends the other pond's layer data and back;
    /// a weather button leaves only that weather shown; a tap makes a ripple there that goes back to
    /// its pool (1/(3 x speed 0.5) s later); hiding all hides the window and its button.
    /// </summary>
    [Fact]
    public void ThePondsDebugWindowSwitchesTheLookAndWeatherAndMakesRipplesWhereTapped()
    {
        var host = Launch();
        PondCore.Instance.LoadSceneChange(1);
        host.Execute("tick 1");
        Assert.False(Find("DebugCanvas/DebugWindow").activeSelf);
        host.Execute("press DebugButton");
        host.Execute("press Resolution");
        host.Execute("tick 1");
        Assert.Equal("Pond2_Back", Find("PondView/Back").GetComponent<UnityEngine.UI.Image>().sprite.name);
        host.Execute("press Resolution");
        host.Execute("tick 1");
        Assert.Equal("Pond1_Back", Find("PondView/Back").GetComponent<UnityEngine.UI.Image>().sprite.name);

        host.Execute("press Rain");
        Assert.Equal(new[] { "Rain" }, new[] { "Sun", "Cloud", "Rain", "Snow" }.Where(w => Find("PondViewManager/" + w).activeSelf));
        Assert.DoesNotContain("[exception]", Logged(() => host.Execute("tap 300 900")));
        var ripple = Build.All<Ripple>().Single(r => r.gameObject.activeSelf);
        Assert.Equal(Camera.main.ScreenToWorldPoint(new Vector3(300f, 900f, 0f)).y, ripple.transform.position.y, 3);
        host.Execute("tick 0.8");
        Assert.False(ripple.gameObject.activeSelf);

        host.Execute("press AllDeleate");
        Assert.False(Find("DebugCanvas/DebugWindow").activeSelf || Find("DebugCanvas/DebugButton").activeSelf);
    }

    /// <summary> The overlay made at the title names each scene loaded; in the debug round the viewer's creature moves its legs, and D and A step it, wrapping at both ends. </summary>
    [Fact]
    public void TheSceneNameFollowsTheLoadsAndTheDebugRoundsViewerStepsThroughEveryCreature()
    {
        var host = Launch();
        Assert.Contains("DebugSceneName/SceneName: Start", Host.Texts());
        host.Execute("scene FrickPlayTest");
        Assert.Contains("DebugSceneName/SceneName: FrickPlayTest", Host.Texts());
        var body = Find("FishDisplay(Clone)/Body").GetComponent<SpriteRenderer>();
        Assert.Equal("AL007_Body", body.sprite.name);
        // AL007's front leg rests a second, then reaches (0.1, -0.2) from its place (y -0.4) in one second and holds there.
        var leg = Find("FishDisplay(Clone)/Foot/front_left").transform;
        host.Execute("tick 0.5");
        Assert.Equal(-0.4f, leg.localPosition.y, 3);
        host.Execute("tick 2");
        Assert.Equal(-0.6f, leg.localPosition.y, 2);
        host.Execute("key D");
        Assert.Equal("AL011_Body", body.sprite.name);
        host.Execute("key A");
        host.Execute("key A");
        Assert.Equal("cd01_Body", body.sprite.name);
    }
}
