/*
 * Defines an asset that can be created from the editor menu and holds one battery item's sprite,
 * name, power, durability, price and description as plain serialized fields with no behavior.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "IKENOMIZU/Create BatteruItem", fileName = "Battery")]
public class BatteryItem : ScriptableObject
{
    public Sprite batterySprite;  //バッテリーアイテムの画像
    public string batteryName;    //バッテリーアイテムの名前
    public int batteryPower;      //バッテリーアイテムの強さ
    public int batteryDurability;   //バッテリーアイテムの耐久力
    public int batteryPrice;     //バッテリーアイテムの値段
    [TextArea(2, 3)]
    public string batteryDetail;  //バッテリーアイテムの説明

}
