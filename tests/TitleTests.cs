/*
 * Launches the game and checks the title scene: its creature display and opening music, the terms
 * window that holds the start transition until accepted, and AssetClean emptying the content
 * cache.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class TitleTests : GameTest
{
    [Fact]
    public void TitleShowsItsCreatureAndPlaysTheOpening()
    {
        var host = Launch();
        host.Execute("call StartSetting TitleStart");
        host.Execute("tick 0.1");
        var fish = Object.FindObjectOfType<FishDisplay>();
        Assert.Equal("NA001", fish.m_data.name);
        // Renderers without a sprite give null and are simply not matched.
        Assert.Contains("NA001_Body", fish.GetComponentsInChildren<SpriteRenderer>().Select(r => r.sprite?.name));
        Assert.Contains("Opening", Build.All<AudioSource>().Where(s => s.isPlaying && s.loop).Select(s => s.clip.name));
        Assert.Contains("61", Build.All<AudioSource>().SelectMany(s => s.Played));
    }

    [Fact]
    public void StartAsksForTheTermsUntilTheyAreAccepted()
    {
        var host = Launch();
        host.Execute("call StartSetting TransitionLoadScene");
        // Without accepted terms the transition stays in Start and opens the terms window.
        host.Execute("tick 0.5");
        Assert.Equal("Start", SceneManager.GetActiveScene().name);
        Assert.True(Object.FindObjectOfType<UtilWindowAnim>().GetComponent<Animator>().GetBool("IsOpen"));

        host.Execute("call StartSetting KiyakuYes");
        Assert.True(PlayerCore.Instance.GetPolycy());
        // With the terms accepted the same call reaches AssetLoad, with no tick needed.
        host.Execute("call StartSetting TransitionLoadScene");
        Assert.Equal("AssetLoad", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void AssetCleanEmptiesTheContentCache()
    {
        var host = Launch();
        var bundle = Path.Combine(Caching.CachePath, "bundle_ab_cd01");
        Directory.CreateDirectory(bundle);
        // A file in the cache directory makes spaceOccupied nonzero, so the later 0 shows
        // AssetClean removed it.
        File.WriteAllText(Path.Combine(bundle, "NA002.json"), "{}");
        Assert.True(Caching.spaceOccupied > 0);
        host.Execute("call StartSetting AssetClean");
        Assert.False(Directory.Exists(bundle));
        Assert.Equal(0, Caching.spaceOccupied);
    }
}
