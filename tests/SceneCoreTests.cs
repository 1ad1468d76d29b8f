/*
 * Drives SceneCore through a launched host and asserts the active scene and the history list after
 * each tick. It covers repeated changes, forced changes, back actions and the scene names chosen
 * for each tutorial phase.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SceneCoreTests : GameTest
{
    [Fact]
    public void ChangesAreRecordedOnceAndBackReturnsThroughThem()
    {
        var host = Launch();
        var core = SceneCore.Instance;
        bool backActionRan = false;
        // Asking twice for the same scene leaves one AssetLoad entry after the Home entry, so a
        // repeated request is not recorded again.
        core.ChangeScene(SceneCore.SceneType.AssetLoad);
        core.ChangeScene(SceneCore.SceneType.AssetLoad);
        host.Execute("tick");
        Assert.Equal(new[] { SceneCore.SceneType.Home, SceneCore.SceneType.AssetLoad }, core.m_SceneHistory.ToArray());

        // A forced change moves the active scene to Start but leaves the count at two, so it adds
        // no history entry.
        core.PowerChangeScene(SceneCore.SceneType.Start);
        host.Execute("tick");
        Assert.Equal("Start", SceneManager.GetActiveScene().name);
        Assert.Equal(2, core.m_SceneHistory.Count);

        core.AddBackAction(() => backActionRan = true);
        // Going back runs the queued action, clears the callback list and pops AssetLoad, leaving
        // only Home.
        host.Execute("call TransitionButton BackScene");
        Assert.True(backActionRan);
        Assert.Empty(core.m_CallBackActions);
        Assert.Equal(new[] { SceneCore.SceneType.Home }, core.m_SceneHistory.ToArray());

        // With one entry left, going back keeps it.
        core.BackScene();
        Assert.Single(core.m_SceneHistory);
    }

    [Theory]
    [InlineData(0, SceneCore.SceneType.Home, "TutorialMap1")]
    [InlineData(1, SceneCore.SceneType.Home, "TutorialPond1")]
    [InlineData(3, SceneCore.SceneType.Frick, "TutorialFrick1")]
    [InlineData(2, SceneCore.SceneType.Pond, "TutorialPond2")]
    [InlineData(5, SceneCore.SceneType.Home, "Map")]
    public void TutorialPhasesSwapTheSceneNames(int _phase, SceneCore.SceneType _type, string _scene)
    {
        var host = Launch();
        if (!Engine.HasScene(_scene)) { Engine.RegisterScene(_scene, () => { }); }
        PlayerCore.Instance.SetTutorialFase(_phase);
        SceneCore.Instance.PowerChangeScene(_type);
        host.Execute("tick");
        Assert.Equal(_scene, SceneManager.GetActiveScene().name);
    }
}
