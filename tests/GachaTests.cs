using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary> The gacha: draws for fish points, diamonds and ads, the prize saved and shown, the box swap. </summary>
public class GachaTests : GameTest
{
    /// <summary> What the player holds: fish points, diamonds and the names of the saved pumps, batteries and nets. </summary>
    static List<string> Held()
    {
        var held = new List<string> { "FP" + PlayerCore.Instance.GetFishPoint(), "D" + PlayerCore.Instance.GetDiamond() };
        foreach (var kind in new[] { "BATTERY", "PULLOUT", "CAPTURE" })
        {
            held.AddRange(Enumerable.Range(0, 100).Select(i => kind + i).Where(s => ES2.Exists("SData?tag=" + s + "&encrypt=true&encryptiontype=obfuscate&password=IKMZ"))
                .Select(s => ES2.Load<string>("SData?tag=" + s + "NAME&encrypt=true&encryptiontype=obfuscate&password=IKMZ")));
        }
        return held;
    }

    /// <summary> The prize the window shows, and what was added to what the player held. </summary>
    static string[] Drawn(Host _host, string _draw, List<string> _before)
    {
        _host.Execute(_draw);
        var shown = UnityEngine.Object.FindObjectOfType<GachaWindow>().GetComponentsInChildren<Text>().First(t => t.name == "ItemNameText").text;
        var rest = new List<string>(_before);
        return new[] { shown }.Concat(Held().Where(h => !rest.Remove(h))).ToArray();
    }

    [Fact]
    public void DrawsCostFishPointsDiamondsOrAnAdAndSaveThePrizeTheWindowShows()
    {
        var host = Open("Gacha");
        var manager = GachaManager.main;
        host.Execute("call GachaManager PlayGacha");
        Assert.Contains("UiCore/SystemWindow(Clone)/Message: フィッシュポイントが足りません", Host.Texts());
        host.Execute("call NormalPopUpWindow PushYes");

        PlayerCore.Instance.AddFishPoint(1000);
        var prize = Drawn(host, "call GachaManager PlayGacha", Held());
        var prizes = manager.m_NGachaList.Concat(manager.m_RGachaList).Concat(manager.m_SRGachaList).ToList();
        Assert.Contains(prizes, p => ItemCore.Instance.GetItemInfo(p.itemType, p.itemTypeNumber, p.captureType).itemName == prize[0]);
        // Fish points or diamonds won show as the new totals; an item as its saved name.
        Assert.Equal(prize[0] == "フィッシュポイント" ? "FP300" : prize[0] == "ダイヤ" ? "D5" : prize[0], prize.Last());
        Assert.False(((GameObject)Build.Get(manager, "m_Next")).activeSelf);
        // The Tap button plays the energy and pulls the lever: the capsules and the shaking music stop.
        var music = Build.All<AudioSource>().Single(s => s.isPlaying && s.clip.name == "38Gacha_Shaking");
        Assert.All(Build.All<GachaObject>(), g => Assert.True((bool)Build.Get(g, "m_ImpactSwitch")));
        host.Execute("press Tap");
        Assert.False(music.isPlaying);
        Assert.All(Build.All<GachaObject>(), g => Assert.False((bool)Build.Get(g, "m_ImpactSwitch")));
        foreach (var e in new[] { "GachaEnergy GachaPopUpWindow", "GachaWindow PlayGetSE", "GachaWindow CloseWindow" })
        {
            host.Execute("call " + e);
        }
        Assert.True(((GameObject)Build.Get(manager, "m_Next")).activeSelf);

        host.Execute("call GachaManager GachaBoxChange 1");
        host.Execute("call GachaFlash PlayAction");
        Assert.Equal("BoxGold", GameObject.Find("GachaBox").GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(GameObject.Find("PlayDiamondGacha").activeSelf);
        AppC.ItemStore.AddItemCount("diamond", 10);
        prize = Drawn(host, "call GachaManager PlayDiamondGacha", Held());
        Assert.Contains(prize[0], new[] { "ダイヤ", "投網", "大型ポンプ" });
        Assert.Equal(prize[0] == "ダイヤ" ? 5 : 0, PlayerCore.Instance.GetDiamond());

        // The ad draw: free first, then after a finished video, then the button waits.
        host.Execute("call GachaManager GachaBoxChange 0");
        var ads = (Button)Build.Get(Object.FindObjectOfType<ItemBoost>(), "m_BoostButton");
        Assert.True(GameObject.Find("Free").activeSelf);
        Assert.NotEmpty(Drawn(host, "call GachaManager AdsGachaButton", Held()).Skip(1));
        Assert.True(GameObject.Find("Ad").activeSelf && ads.interactable);
        var before = Held();
        host.Execute("call GachaManager AdsGachaButton");
        Assert.Equal(before, Held());
        host.Execute("call NormalPopUpWindow PushYes");
        Assert.NotEmpty(Drawn(host, "tick 0.1", before).Skip(1));
        Assert.True(GameObject.Find("Wait").activeSelf);
        Assert.False(ads.interactable);
    }
}
