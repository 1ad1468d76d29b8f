/*
 * Asset holding one pond's name, depth, fish amount, algae value, FrickData list and sprite, read
 * by PondMapTable's getters.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "IKENOMIZU/Create Pond", fileName = "Pond")]
public class PondTable : ScriptableObject
{
    public string pondName;
    public float pondDepth;
    public int pondFishAmount;
    public int pondAlgae;
    public List<FrickCore.FrickData> pondFrickObject;
    public Sprite pondSprite;
}
