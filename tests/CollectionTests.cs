/*
 * Tests of the encyclopedia scene. The first test puts a creature's JSON file in a bundle folder
 * under the cache and records captures, sizes and a weight through CollectionCore. It then loads
 * the Collection scene and checks which grid nodes stay active under each filter, and what the
 * detail card shows for caught and uncaught creatures. The second test checks a creature's spawn
 * window against the clock at the moment the test runs.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary> The encyclopedia: the grid from Resources and downloaded content, its filters, the detail card, the spawn rules. </summary>
public class CollectionTests : GameTest
{
    static string[] Shown()
    {
        // Reads each active node's private m_CollectionID and sorts ordinally, so upper-case ids
        // come before "cd01" ('c' sorts after every capital letter).
        return Build.All<CollectionNode>().Where(n => n.gameObject.activeSelf).Select(n => (string)Build.Get(n, "m_CollectionID")).OrderBy(id => id, StringComparer.Ordinal).ToArray();
    }

    static string CardText(string _field)
    {
        // Splits only at the first ": " so a value holding that sequence stays whole; Single fails
        // if the field is missing or listed twice.
        return Host.Texts().Single(t => t.StartsWith("UICanvas/CollectionCard/" + _field + ": ")).Split(new[] { ": " }, 2, StringSplitOptions.None)[1];
    }

    [Fact]
    public void TheGridListsResourceAndDownloadedCreaturesFiltersThemAndTheCardShowsRecordsOrAQuestionMark()
    {
        var host = Launch();
        // The cd01 file in this folder is how the extra creature reaches the grid next to those
        // from Resources.
        var bundle = Path.Combine(Caching.CachePath, "bundle_ab_cd01");
        Directory.CreateDirectory(bundle);
        File.WriteAllText(Path.Combine(bundle, "cd01.json"), "{\"collectionNumber\": \"cd01\", \"collectionName\": \"ハコイシガイ\", \"collectionRare\": 2, \"collectionType\": \"Alien\"}");
        CollectionCore.Instance.UpdateCreatureTotalCount("NA001", 3);
        CollectionCore.Instance.UpdateCreatureMaxSize("NA001", 3.5f);
        // The smaller size does not replace the kept maximum, since the card later shows 3.50.
        CollectionCore.Instance.UpdateCreatureMaxSize("NA001", 2f);
        // The card shows this weight as 1.53 with the unit kg.
        CollectionCore.Instance.UpdateCreatureMaxWeight("NA001", 1534f);
        CollectionCore.Instance.UpdateCreatureTotalCount("cd01", 1);
        host.Execute("scene Collection");
        Assert.Equal(new[] { "AL007", "AL011", "NA001", "NA003", "NA009", "cd01" }, Shown());

        // Filter 2 keeps AL007, AL011 and cd01, whose JSON type is Alien.
        host.Execute("call CollectionContent FillterCard 2");
        Assert.Equal(new[] { "AL007", "AL011", "cd01" }, Shown());
        Click(Build.All<CollectionNode>().Single(n => (string)Build.Get(n, "m_CollectionID") == "cd01").GetComponent<UnityEngine.UI.Button>());
        Assert.Equal(new[] { "ハコイシガイ", "1" }, new[] { "CreatureName", "CaptureCount" }.Select(CardText));
        var fish = UnityEngine.Object.FindObjectOfType<FishDisplay>();
        Assert.Equal("cd01", fish.m_data.name);
        // The display, loaded while hidden, shows the parts, each raised 10 over its own order (body 1, fin 0, head 2) for the card.
        var parts = fish.GetComponentsInChildren<OrderInLayerChanger>().Select(c => c.GetComponent<SpriteRenderer>());
        Assert.Equal(new[] { "cd01_Body:11", "cd01_Fin:10", "cd01_Head:12" }, parts.Select(r => r.sprite?.name + ":" + r.sortingOrder));
        // The rare filter narrows the list already filtered by kind, leaving only AL007.
        host.Execute("call CollectionContent SwitchRareFillter 1");
        Assert.Equal(new[] { "AL007" }, Shown());
        host.Execute("call CollectionContent FillterCard 1");
        Assert.Equal(new[] { "NA001", "NA003", "NA009" }, Shown());

        host.Execute("call CollectionNode PopUpDetail");
        Assert.Equal(new[] { "ソラメダカ", "3", "3.50", "1.53", "kg", "在来種" }, new[] { "CreatureName", "CaptureCount", "MaxSize", "MaxWeight", "MaxWeightName", "TypeName" }.Select(CardText));
        Assert.Equal("NA001", UnityEngine.Object.FindObjectOfType<FishDisplay>().m_data.name);

        // NA009 has no records, so its card shows question marks and builds no FishDisplay.
        host.Execute("call CollectionContent SwitchRareFillter 0");
        Assert.Equal(new[] { "NA009" }, Shown());
        host.Execute("call CollectionNode PopUpDetail");
        Assert.Equal(new[] { "?", "0", "???", "???" }, new[] { "CreatureName", "CaptureCount", "MaxSize", "KeitaiDiscription" }.Select(CardText));
        Assert.Null(UnityEngine.Object.FindObjectOfType<FishDisplay>());
        // The card's Animator flag CardSwitch is set while the card is open, and CloseCard clears
        // it.
        Assert.True(UnityEngine.Object.FindObjectOfType<CollectionCard>().GetComponent<Animator>().GetBool("CardSwitch"));
        host.Execute("call CollectionCard CloseCard");
        Assert.False(UnityEngine.Object.FindObjectOfType<CollectionCard>().GetComponent<Animator>().GetBool("CardSwitch"));
    }

    [Fact]
    public void ACreatureSpawnsOnlyWithinItsHoursAndMonths()
    {
        Launch();
        // The spawn rule follows the clock, so the expected value is worked out from this moment,
        // not fixed.
        var now = DateTime.Now;
        var ids = CollectionCore.Instance.GetCreatureCollectionDataList(0f, 0f, WeatherCore.Prefecture.Hokkaido, 20, Weather.Sun).Select(c => c.collectionNumber);
        // NA003 appears from 5 to 20 o'clock, March to November; NA001 at all hours and months.
        Assert.Equal(now.Hour >= 5 && now.Hour <= 20 && now.Month >= 3 && now.Month <= 11, ids.Contains("NA003"));
        Assert.Contains("NA001", ids);
    }
}
