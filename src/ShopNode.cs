/*
 * Holds one shop entry. A Set method copies an item's picture, name, detail, price and type into
 * fields, and UpdateInfo writes them to the UI. PopUpDetail later passes the same fields to
 * ShopManager.main.SetBuyItem, so a Set method must run first or the purchase receives default
 * field values.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopNode : MonoBehaviour
{
    public Image m_ItemImageSprite;
    public Text m_ItemNameText;
    public Text m_ItemDetailText;
    [SerializeField] Text m_ItemPriceText;

    private string m_ItemName;
    private string m_ItemDetail;
    private Sprite m_ItemSprite;
    private ItemCore.ItemType m_ItemType;
    private int m_ItemNumber;
    private int m_ItemPrice;
    private int m_ItemCount;
    private bool m_IsDiamond;
    private CaptureItem.CaptureType m_ItemCaptureType;
    [SerializeField] Image m_PriceImage;
    [SerializeField] Sprite m_FishPointSprite;
    [SerializeField] Sprite m_DiamondSprite;

    /// <summary>
    /// Battery, pull-out and capture entries cost fish points, sell one unit and pass false to
    /// UpdateInfo. Only SetCaptureItem carries the item's own capture type; the other two always
    /// send Tap.
    /// </summary>
    public void SetBatteryItem(BatteryItem _item,int _itemNumber)
    {
        m_ItemSprite = _item.batterySprite;
        m_ItemName = _item.batteryName;
        m_ItemDetail = _item.batteryDetail;
        m_ItemType = ItemCore.ItemType.Battery;
        m_ItemNumber = _itemNumber;
        m_ItemPrice = _item.batteryPrice;
        m_ItemCount = 1;
        m_IsDiamond = false;

        m_ItemCaptureType = CaptureItem.CaptureType.Tap;

        UpdateInfo(false);
    }

    public void SetPullOutItem(PullOutItem _item, int _itemNumber)
    {
        m_ItemSprite = _item.pullOutSprite;
        m_ItemName = _item.pullOutName;
        m_ItemDetail = _item.pullOutDetail;
        m_ItemType = ItemCore.ItemType.PullOut;
        m_ItemNumber = _itemNumber;
        m_ItemPrice = _item.pullOutPrice;
        m_ItemCount = 1;
        m_IsDiamond = false;
        m_ItemCaptureType = CaptureItem.CaptureType.Tap;

        UpdateInfo(false);
    }

    public void SetCaptureItem(CaptureItem _item, int _itemNumber)
    {
        m_ItemSprite = _item.captureSprite;
        m_ItemName = _item.captureName;
        m_ItemDetail = _item.captureDetail;
        m_ItemType = ItemCore.ItemType.Capture;
        m_ItemNumber = _itemNumber;
        m_ItemPrice = _item.capturePrice;
        m_ItemCount = 1;
        m_IsDiamond = false;
        m_ItemCaptureType = _item.captureType;

        UpdateInfo(false);
    }

    /// <summary>
    /// A fish-point entry sells points for diamonds: m_ItemCount is the point amount and
    /// m_ItemPrice the diamond price. Example: (100, 10) gives the name フィッシュポイント100, a count of
    /// 100 and a price of 10 with the diamond icon. The picture comes from ItemCore GetItemInfo for
    /// FishPoint number 0.
    /// </summary>
    public void SetFishPointItem(int _fishPoint,int _itemPrice)
    {
        ItemCore.ItemInfo info = SingletonMonoBehaviour<ItemCore>.
            Instance.GetItemInfo(ItemCore.ItemType.FishPoint, 0, CaptureItem.CaptureType.Tap);

        m_ItemSprite = info.itemSprite;
        m_ItemName = "フィッシュポイント" + _fishPoint;
        m_ItemDetail = _fishPoint + "フィッシュポイント獲得";
        m_ItemType = ItemCore.ItemType.FishPoint;
        m_ItemNumber = 0;
        m_ItemPrice = _itemPrice;
        m_ItemCount = _fishPoint;
        m_IsDiamond = true;
        m_ItemCaptureType = CaptureItem.CaptureType.Tap;

        UpdateInfo(true);
    }

    /// <summary>
    /// _price picks the currency icon: false shows m_FishPointSprite and true shows
    /// m_DiamondSprite. The number shown is m_ItemPrice either way.
    /// </summary>
    private void UpdateInfo(bool _price)
    {
        m_ItemImageSprite.sprite = m_ItemSprite;
        m_ItemNameText.text = m_ItemName;
        m_ItemDetailText.text = m_ItemDetail;
        m_ItemPriceText.text = m_ItemPrice.ToString();

        if(!_price)
        {
            m_PriceImage.sprite = m_FishPointSprite;
        }
        else
        {
            m_PriceImage.sprite = m_DiamondSprite;
        }
    }

    public void PopUpDetail()
    {
        ShopManager.main.SetBuyItem(m_ItemType, m_ItemNumber,m_ItemPrice,m_ItemCount,m_ItemSprite,m_ItemName, m_ItemDetail, m_IsDiamond, m_ItemCaptureType);
    }
}
