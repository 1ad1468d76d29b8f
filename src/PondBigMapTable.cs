/*
 * Asset for one large map that links to neighbouring large maps in four directions and loads its
 * PondMapTable assets from Resources under "Pond/" plus pondMapsPass. GetAllPondMap has to run
 * before the two list getters. Both getters walk pondMaps in order, so the name and sprite lists
 * share indexes.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "IKENOMIZU/Create PondBigMap", fileName = "PondBigMap")]
public class PondBigMapTable : ScriptableObject
{
    public int bigMapNumber;
    public string bigMapName;
    public string pondMapsPass;
    public PondBigMapTable eastBigMap;
    public PondBigMapTable westBigMap;
    public PondBigMapTable southBigMap;
    public PondBigMapTable northBigMap;
    public PondMapTable[] pondMaps;
    public void GetAllPondMap()
    {
        pondMaps = Resources.LoadAll<PondMapTable>("Pond/" + pondMapsPass);
    }

    public List<string> GetAllPondMapName()
    {
        var nameList = new List<string>();
        foreach (var map in pondMaps)
        {
            nameList.Add(map.mapName);
        }

        return nameList;
    }

    public List<Sprite> GetAllPondMapSprite()
    {
        var spriteList = new List<Sprite>();

        foreach (var map in pondMaps)
        {
            spriteList.Add(map.pondMapSprite);
        }

        return spriteList;
    }
}
