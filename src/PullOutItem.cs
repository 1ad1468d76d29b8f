/*
 * Asset holding one pull-out item's sprite, name, power, durability, price and a detail text
 * edited in a 2–3 line box.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "IKENOMIZU/Create PullOutItem", fileName = "PullOut")]
public class PullOutItem : ScriptableObject
{
    public Sprite pullOutSprite;
    public string pullOutName;
    public int pullOutPower;
    public int pullOutDurability;
    public int pullOutPrice;
    [TextArea(2, 3)] public string pullOutDetail;
}
