/*
 * Defines an asset that can be created from the editor menu for a boost item, storing its sprite,
 * name, power, durability, price and multi-line description with no logic.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "IKENOMIZU/Create BoostItem", fileName = "Boost")]
public class BoostItem : ScriptableObject
{
    public Sprite boostSprite;  //ブーストアイテムの画像
    public string boostName;    //ブーストアイテムの名前
    public int boostPower;      //ブーストアイテムの強さ
    public int boostDurability;   //ブーストアイテムの耐久力
    public int boostPrice;     //ブーストアイテムの値段
    [TextArea(2, 3)]
    public string boostDetail;  //ブーストアイテムの説明

}
