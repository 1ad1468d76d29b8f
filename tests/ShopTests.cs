/*
 * Drives the shop scene through host commands and checks what each tab lists, buying with fish
 * points, exchanging diamonds for fish points in the shop and from the HUD, and the store view
 * opened on a diamond shortfall. Balances are set directly on PlayerCore and the item store, so
 * the order of buys and top-ups fixes every expected number.
 */
using System.Linq;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary> The shop: buying with fish points, diamonds into fish points, the unpaid store view. </summary>
public class ShopTests : GameTest
{
    /// <summary>
    /// Strips the 36-character window prefix, leaving only the message; yields null when no system
    /// window is showing and throws if more than one is.
    /// </summary>
    static string Message()
    {
        return Host.Texts().SingleOrDefault(t => t.StartsWith("UiCore/SystemWindow(Clone)/Message: "))?.Substring(36);
    }

    static string[] Rows()
    {
        // Only active nodes count, so rows hidden by switching tabs drop out of the list.
        return Build.All<ShopNode>().Where(n => n.gameObject.activeSelf).Select(n => n.m_ItemNameText.text).ToArray();
    }

    [Fact]
    public void TheShopSellsForFishPointsAndTurnsDiamondsIntoFishPointsWhileTheUnpaidStoreAddsNone()
    {
        var host = Open("ShopSpace");
        host.Execute("call ShopSpaceManager SelectShop");
        host.Execute("tick 0.5");
        Assert.Equal("Shop", SceneManager.GetActiveScene().name);
        Assert.Equal(new[] { "手押しポンプ", "小型ポンプ", "中型ポンプ", "大型ポンプ", "特大ポンプ" }, Rows());
        host.Execute("call ShopContent ActiveFishPoint");
        Assert.Equal(new[] { "フィッシュポイント1000", "フィッシュポイント5000" }, Rows());
        host.Execute("call ShopContent ActiveCapture");
        Assert.Equal(new[] { "たも網", "大たも網", "投網", "地引網" }, Rows());

        // A tamo net costs 100: 99 points are short, 100 are enough.
        PlayerCore.Instance.AddFishPoint(99);
        host.Execute("call ShopNode PopUpDetail");
        host.Execute("call ShopManager BuyItem");
        Assert.Equal("ポイントが足りません", Message());
        // The failed buy must not have saved the net.
        Assert.False(ES2.Exists("SData?tag=CAPTURE0&encrypt=true&encryptiontype=obfuscate&password=IKMZ"));
        // Closes the shortage window before retrying.
        host.Execute("call NormalPopUpWindow PushYes");
        PlayerCore.Instance.AddFishPoint(1);
        host.Execute("call ShopManager BuyItem");
        Assert.Equal("たも網", ItemCore.Instance.GetCaptureItem("CAPTURE0").name);
        // 100 points minus the price of 100 leaves 0.
        Assert.Equal(0, PlayerCore.Instance.GetFishPoint());
        Assert.False(ShopManager.main.m_Anim.GetBool("ItemStart"));

        // 1000 fish points for 10 diamonds: with none, yes opens the store view, which sells nothing.
        host.Execute("call ShopContent ActiveFishPoint");
        host.Execute("call ShopNode PopUpDetail");
        host.Execute("call ShopManager BuyItem");
        Assert.Equal("ダイヤが足りません / ダイヤを購入しますか？", Message());
        host.Execute("call NormalPopUpWindow PushYes");
        // The store view adds no diamonds, and fish points stay at 0.
        Assert.Equal(0, PlayerCore.Instance.GetDiamond());
        Assert.Equal(0, PlayerCore.Instance.GetFishPoint());
        AppC.ItemStore.AddItemCount("diamond", 15);
        host.Execute("call ShopManager BuyItem");
        Assert.Equal("フィッシュポイント / 1000 / を購入しました", Message());
        // 15 diamonds minus 10 leaves 5; fish points go from 0 to 1000.
        Assert.Equal(new[] { 1000, 5 }, new[] { PlayerCore.Instance.GetFishPoint(), PlayerCore.Instance.GetDiamond() });
        host.Execute("call NormalPopUpWindow PushYes");

        // The HUD's exchange asks first; 5 diamonds are short of 10.
        host.Execute("call FishPointShop BuyFishPoint 0");
        Assert.Equal("ダイヤが足りません", Message());
        host.Execute("call NormalPopUpWindow PushYes");
        // 5 + 5 = 10, exactly the exchange price, so the next call asks for confirmation instead
        // of refusing.
        AppC.ItemStore.AddItemCount("diamond", 5);
        host.Execute("call FishPointShop BuyFishPoint 0");
        Assert.Equal("ダイヤ10個消費して / フィッシュポイント1000 / 購入しますか？", Message());
        host.Execute("call NormalPopUpWindow PushNo");
        Assert.Equal(new[] { 1000, 10 }, new[] { PlayerCore.Instance.GetFishPoint(), PlayerCore.Instance.GetDiamond() });
        host.Execute("call FishPointShop BuyFishPoint 0");
        host.Execute("call NormalPopUpWindow PushYes");
        // Yes adds 1000 to 1000 and spends all 10 diamonds.
        Assert.Equal(new[] { 2000, 0 }, new[] { PlayerCore.Instance.GetFishPoint(), PlayerCore.Instance.GetDiamond() });
        Assert.Equal("購入が完了しました", Message());
    }
}
