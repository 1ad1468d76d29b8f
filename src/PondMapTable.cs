/*
 * Asset for one pond map that loads its PondTable assets from Resources under "Pond/" plus
 * pondsPass. GetAllPond has to run first. After that, the name and sprite getters return lists in
 * ponds order, so their indexes match.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "IKENOMIZU/Create PondMap", fileName = "PondMap")]
public class PondMapTable : ScriptableObject
{
    public string mapName;
    public int mapID;
    public string pondsPass;
    public Sprite pondMapSprite;

    public PondTable[] ponds;
    public void GetAllPond()
    {
        ponds = Resources.LoadAll<PondTable>("Pond/" + pondsPass);
    }

    public List<string> GetAllPondName()
    {
        var nameList = new List<string>();
        foreach (var pond in ponds)
        {
            nameList.Add(pond.pondName);
        }

        return nameList;
    }

    public List<Sprite> GetAllPondSprite()
    {
        var spriteList = new List<Sprite>();

        foreach (var pond in ponds)
        {
            spriteList.Add(pond.pondSprite);
        }

        return spriteList;
    }
}
