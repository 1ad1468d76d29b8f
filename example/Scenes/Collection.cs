using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// The encyclopedia (scene Collection): the grid of creature nodes, the type and rarity filter
    /// buttons, the detail card with the creature display beside it.
    /// </summary>
    static void Collection()
    {
        Cores();
        var canvas = Build.Add<Canvas>("UICanvas");
        // The canvas renders through the camera that MainCamera creates.
        canvas.worldCamera = MainCamera();
        Build.Add<FishDisplayManager>("FishDisplayManager").m_fishPrefab = FishPrefab();

        var card = Build.Add<Animator>("CollectionCard", canvas.transform).gameObject.AddComponent<CollectionCard>();
        // m_Cards takes two sprites and m_RareBadges three, in the order given here.
        Build.Fill(Build.Set(card, "m_canvas", canvas, "m_Cards", Sprites("CardNative", "CardAlien"), "m_RareBadges", Sprites("Rare1", "Rare2", "Rare3")));
        Build.Button("Close", card.transform, card.CloseCard);

        var content = Build.Add<CollectionContent>("CollectionContent", canvas.transform);
        content.m_CollectionNode = Build.Prefab("CollectionNode", go =>
        {
            var node = Build.Fill(go.AddComponent<CollectionNode>());
            Build.Set(node, "m_CollectionCreatureSprite", Sprites("IconNative", "IconAlien"));
            go.AddComponent<Image>();
            go.AddComponent<Button>().onClick.AddListener(node.PopUpDetail);
        });
        var types = new List<Image>();
        var rares = new List<Image>();
        for (int i = 0; i < 3; i++)
        {
            // n is a per-pass copy; capturing i would hand every filter button the final value, 3.
            int n = i;
            // The type button is named from the enum member for index i, so the names follow
            // FillterCardType's order and the filter index n is that member's number.
            types.Add(Build.Button("Type" + (CollectionContent.FillterCardType)i, canvas.transform, () => content.FillterCard(n)).GetComponent<Image>());
            rares.Add(Build.Button("Rare" + (i + 1), canvas.transform, () => content.SwitchRareFillter(n)).GetComponent<Image>());
        }
        // Sprite names come from button names: button Rare1 gives Rare1Off then Rare1On, so each
        // SpriteList holds the off sprite first and the on sprite second.
        Build.Set(content, "m_CollectionCard", card, "m_TypeButtons", types, "m_RareButtons", rares,
            "m_TypeSprites", types.Select(b => new CollectionContent.SpriteList(Sprites(b.name + "Off", b.name + "On").ToList())).ToList(),
            "m_RareSprites", rares.Select(b => new CollectionContent.SpriteList(Sprites(b.name + "Off", b.name + "On").ToList())).ToList());
    }

    /// <summary> Placeholder sprites by name. </summary>
    static Sprite[] Sprites(params string[] _names)
    {
        return _names.Select(Build.Sprite).ToArray();
    }
}
