/*
 * Builds the gacha scene's objects and wires them to GachaManager, which receives the box-switch
 * arrows, the draw buttons, the ad-draw states and three prize lists. GachaWindow is built first
 * because GachaItem and GachaEnergy are given it, and the energy's Animator is later handed to the
 * manager. The twelve capsules and the single box are GachaObjects held by GachaObjectManager,
 * each picking from its own sprite list. Prizes are plain entries appended to the normal, rare and
 * super-rare lists.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// The gacha (scene Gacha): the normal box (fish points, and the ad draw) and the golden box
    /// (diamonds) with the arrows between them, the shaking capsules, the flash that swaps the box,
    /// the energy and capsule animations, and the prize window.
    /// </summary>
    static void Gacha()
    {
        Cores();
        MainCamera();
        var canvas = Build.Add<Canvas>("UICanvas").transform;
        var window = Build.Fill(Build.Add<GachaWindow>("GachaWindow", canvas));
        // The window gets four sprites, in tier order from normal to ultimate.
        Build.Set(window, "m_GachaSprite", Sprites("UnderNormal", "UnderRare", "UnderSuperRare", "UnderUltimate").ToList());
        Build.Button("Close", window.transform, window.CloseWindow);
        Build.Set(Build.Add<Animator>("GachaItem", canvas).gameObject.AddComponent<GachaItem>(), "m_GachaWindow", window);
        // The energy component is kept so that its Animator can be given to the manager further
        // down.
        var energy = Build.Set(Build.Add<Animator>("GachaEnergy", canvas).gameObject.AddComponent<GachaEnergy>(), "m_GachaWindow", window);
        Build.Add<Animator>("GachaFlash", canvas).gameObject.AddComponent<GachaFlash>();

        var capsules = Build.Add<GachaObjectManager>("GachaObjectManager");
        // Capsules are made with m_IsInit true and four sprites, while the box below is made with
        // m_IsInit false and two.
        for (int i = 0; i < 12; i++) { GachaObject("Capsule" + i, capsules.transform, true, "CapsuleNormal", "CapsuleRare", "CapsuleSuperRare", "CapsuleGold"); }
        // The box has no parent, so it sits at the scene root rather than under the capsule
        // manager.
        Build.Set(capsules, "m_GachaBoxs", new List<GachaObject> { GachaObject("GachaBox", null, false, "BoxNormal", "BoxGold") });

        var manager = Build.Add<GachaManager>("GachaManager", canvas);
        // Next calls GachaBoxChange(1) and Prev calls GachaBoxChange(0).
        Build.Fill(Build.Set(manager, "m_Next", Build.Button("Next", canvas, () => manager.GachaBoxChange(1)).gameObject,
            "m_Prev", Build.Button("Prev", canvas, () => manager.GachaBoxChange(0)).gameObject));
        var ads = Build.Add<ItemBoost>("AdsGacha", canvas);
        // The three state objects Free, Ad and Wait are stored in that order in m_BoostType.
        Build.Set(ads, "m_BoostButton", Build.Button("AdsGachaButton", ads.transform, manager.AdsGachaButton),
            "m_BoostType", new[] { "Free", "Ad", "Wait" }.Select(n => Build.Go(n, ads.transform)).ToList());
        // The normal button list holds both the points draw button and the whole ad-draw object,
        // while the rare list holds only the diamond draw.
        Build.Set(manager, "m_ItemBoxSample", Build.Sprite("ItemBox"), "m_GachaEnergyAnim", energy.GetComponent<Animator>(), "m_ItemBoostManager", ads,
            "m_NormalButton", new List<GameObject> { Build.Button("PlayGacha", canvas, manager.PlayGacha).gameObject, ads.gameObject },
            "m_RareButton", new List<GameObject> { Build.Button("PlayDiamondGacha", canvas, manager.PlayDiamondGacha).gameObject });
        // The same tap runs the manager's PlayEneygy and also calls GachaShageSwitch(false) on the
        // capsule manager.
        Build.Button("Tap", canvas, manager.PlayEneygy).onClick.AddListener(() => capsules.GachaShageSwitch(false));
        // Made-up prizes: kind, tier, number in its list, count, weight (capture nets by their kind).
        manager.m_NGachaList.Add(Prize(ItemCore.ItemType.FishPoint, GachaManager.GachaRare.Normal, 0, 300, 5));
        manager.m_NGachaList.Add(Prize(ItemCore.ItemType.PullOut, GachaManager.GachaRare.Normal, 1, 1, 3));
        manager.m_NGachaList.Add(Prize(ItemCore.ItemType.Battery, GachaManager.GachaRare.Normal, 0, 1, 2));
        manager.m_RGachaList.Add(Prize(ItemCore.ItemType.Capture, GachaManager.GachaRare.Rare, 1, 1, 3));
        manager.m_RGachaList.Add(Prize(ItemCore.ItemType.PullOut, GachaManager.GachaRare.Rare, 2, 1, 2));
        manager.m_SRGachaList.Add(Prize(ItemCore.ItemType.Diamond, GachaManager.GachaRare.SuperRare, 0, 5, 1));
        // This is the only prize that overrides the capture type, setting it to Drag instead of
        // the default Tap.
        manager.m_SRGachaList.Add(Prize(ItemCore.ItemType.Capture, GachaManager.GachaRare.SuperRare, 0, 1, 1, CaptureItem.CaptureType.Drag));
        manager.m_SRGachaList.Add(Prize(ItemCore.ItemType.PullOut, GachaManager.GachaRare.SuperRare, 3, 1, 1));
    }

    /// <summary> A capsule or the box: a sprite renderer that takes one of its sprites. </summary>
    static GachaObject GachaObject(string _name, Transform _parent, bool _isInit, params string[] _sprites)
    {
        var go = Build.Add<SpriteRenderer>(_name, _parent).gameObject;
        return Build.Set(go.AddComponent<GachaObject>(), "m_IsInit", _isInit, "m_GachaSprites", Sprites(_sprites).ToList());
    }

    static GachaManager.Gacha Prize(ItemCore.ItemType _type, GachaManager.GachaRare _rare, int _number, int _count, int _weight, CaptureItem.CaptureType _capType = CaptureItem.CaptureType.Tap)
    {
        // The sprite name joins the kind and the number; for example, FishPoint with number 0
        // loads "PrizeFishPoint0".
        return new GachaManager.Gacha(_type, _rare, Build.Sprite("Prize" + _type + _number), _number, _count, _weight, _capType);
    }
}
