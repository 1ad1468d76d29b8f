using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// The shop (scene Shop): rows of pumps, nets and fish point packs under three tabs; a row opens
    /// the buy window, whose button buys with fish points (or diamonds for fish points).
    /// </summary>
    static void Shop()
    {
        Cores();
        MainCamera();
        var canvas = Build.Add<Canvas>("UICanvas").transform;
        var manager = Build.Fill(Build.Add<ShopManager>("ShopManager", canvas));
        Build.Button("Buy", manager.transform, manager.BuyItem);
        Build.Button("Cancel", manager.transform, manager.QuitWindow);

        var content = Build.Add<ShopContent>("ShopContent", canvas);
        content.m_ShopNode = Build.Prefab("ShopNode", go =>
        {
            var node = Build.Fill(Build.Set(go.AddComponent<ShopNode>(), "m_FishPointSprite", Build.Sprite("FishPoint"), "m_DiamondSprite", Build.Sprite("Diamond")));
            go.AddComponent<Image>();
            go.AddComponent<Button>().onClick.AddListener(node.PopUpDetail);
        });
        // Made-up packs: fish points and their price in diamonds.
        content.m_FishPoint.AddRange(FishPointPacks);
        content.m_DiaPrice.AddRange(FishPointPrices);
        Build.Button("PullOutTab", canvas, content.ActivePullOut);
        Build.Button("CaptureTab", canvas, content.ActiveCapture);
        Build.Button("FishPointTab", canvas, content.ActiveFishPoint);
    }

    static readonly int[] FishPointPacks = { 1000, 5000 };
    static readonly int[] FishPointPrices = { 10, 40 };

    /// <summary> Between the shop and the gacha (scene ShopSpace). </summary>
    static void ShopSpace()
    {
        Cores();
        MainCamera();
        var space = Build.Add<ShopSpaceManager>("ShopSpaceManager", Build.Add<Canvas>("UICanvas").transform);
        Build.Button("Shop", space.transform, space.SelectShop);
        Build.Button("Gacha", space.transform, space.SelectGacha);
    }
}
