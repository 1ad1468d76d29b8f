using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary> The result scene: the result board on its own canvas. </summary>
    static void Result()
    {
        Cores();
        MainCamera();
        Build.Add<EventSystem>("EventSystem");
        var ui = Build.Add<Canvas>("ResultCanvas");
        ui.gameObject.AddComponent<RectTransform>();
        ResultBoard(ui.transform);
    }

    /// <summary>
    /// The result board (shown by the round at its end, and the Result scene's content): the icons
    /// of the creatures caught, the creature-by-creature performance with its creature display
    /// (tap anywhere for the next), the catch list, the pond, points and rank gauge, the rank-up
    /// window, and the Home (200, 100) and Collection (550, 100) buttons, usable once the gauge ends.
    /// </summary>
    static GameObject ResultBoard(Transform _parent)
    {
        var board = Build.Add<Animator>("Result", _parent).gameObject;
        var result = board.AddComponent<ResultObject>();
        var manager = board.AddComponent<ResultManager>();
        var performance = Build.Add<Animator>("Performance", board.transform).gameObject.AddComponent<ResultPerformance>();
        Ui(Build.Button("TouchArea", performance.transform, performance.TouchNext), 375f, 667f, 750f, 1334f);
        Build.Add<FishDisplayManager>("FishDisplayManager", performance.transform).m_fishPrefab = FishPrefab();
        Build.Fill(Build.Set(performance, "m_ResultObject", result, "m_CreatureSprite", new List<Sprite> { Build.Sprite("RareFrame1"), Build.Sprite("RareFrame2"), Build.Sprite("RareFrame3") }));
        var icons = Build.Add<ResultCreatureParent>("ResultCreatureParent", board.transform);
        Build.Set(icons, "m_ResultPerformance", performance, "m_ResultCreatureObject", Build.Prefab("ResultCreature", go =>
        {
            go.AddComponent<RectTransform>();
            Build.Fill(go.AddComponent<ResultCreature>());
        }));
        Build.Set(result, "m_Performance", performance, "m_ResultCreatureParent", icons);
        Build.Add<ResultContent>("ResultContent", board.transform).m_ResultNode = Build.Prefab("ResultNode", go =>
        {
            go.AddComponent<RectTransform>();
            Build.Fill(go.AddComponent<ResultNode>());
        });
        var map = Ui(Build.Button("MapButton", board.transform, manager.ChangeScene), 200f, 100f, 200f, 100f);
        var collection = Ui(Build.Button("CollectionButton", board.transform, manager.ChangeCollection), 550f, 100f, 200f, 100f);
        map.interactable = collection.interactable = false;
        Build.Fill(Build.Set(manager, "m_MapButton", map, "m_CollectionButton", collection, "m_DefaultSprite", Build.Sprite("ResultDefault")));
        var rankUp = Build.Add<Animator>("RankUp", board.transform).gameObject.AddComponent<ResultRankUp>();
        Build.Button("RankUpClose", rankUp.transform, rankUp.EndRank);
        Build.Fill(rankUp);
        return board;
    }
}
