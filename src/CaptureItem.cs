/*
 * Asset holding one capture item's listing: sprite, name, power, durability, price, a detail text
 * edited in a 2–3 line box, and a Tap, Drag or UpDown CaptureType.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "IKENOMIZU/Create CaptureItem", fileName = "Capture")]
public class CaptureItem : ScriptableObject
{
    public Sprite captureSprite;
    public string captureName;
    public int capturePower;
    public int captureDurability;
    public int capturePrice;
    [TextArea(2, 3)] public string captureDetail;
    public CaptureType captureType;
    public enum CaptureType { Tap, Drag, UpDown }
}
