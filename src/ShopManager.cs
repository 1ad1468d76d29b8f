/*
 * Drives the item purchase window. SetBuyItem fills the window's image and texts, keeps the item
 * identity, price and mode in fields, and opens the window through the animator. BuyItem, called
 * afterwards, reads those fields. It then either exchanges diamonds for fish points or spends fish
 * points on one item through ItemCore. The instance is exposed as main once Start has run.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it stays null for callers that run before this component's Start.
    /// </summary>
    public static ShopManager main;
    public Image m_BuyItemImage;
    public Text m_BuyItemDetail;
    public Text m_BuyItemName;
    public Animator m_Anim;
    /// <summary>
    /// Written by SetBuyItem and read by BuyItem; a purchase always uses whatever item was set
    /// last.
    /// </summary>
    private BuyInfomation m_BuyItemInfomation;
    /// <summary>
    /// True selects the diamond-to-fish-point path in BuyItem, where m_BuyCount is the number of
    /// points granted.
    /// </summary>
    private bool m_IsDiamond;
    private int m_BuyCount;

    /// <summary>
    /// Identifies an item by type, number and, for capture items, CaptureType; the constructor
    /// defaults that to Tap so other item kinds can omit it.
    /// </summary>
    public struct BuyInfomation
    {
        public ItemCore.ItemType buyItemType;
        public int buyItemNumber;
        public int buyItemPrice;
        public CaptureItem.CaptureType buyCapType;

        public BuyInfomation(ItemCore.ItemType _type, int _itemNumber, int _itemPrice, CaptureItem.CaptureType _capType = CaptureItem.CaptureType.Tap)
        {
            buyItemType = _type;
            buyItemNumber = _itemNumber;
            buyItemPrice = _itemPrice;
            buyCapType = _capType;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        main = this;
    }

    void UpdateInfo()
    {

    }

    /// <summary>
    /// 購入状態を伝える
    /// </summary>
    /// <param name="_type"></param>
    /// <param name="_itemNumber"></param>
    /// <param name="_itemPrice"></param>
    /// <param name="_buyCount"></param>
    /// <param name="_itemSprite"></param>
    /// <param name="_itemName"></param>
    /// <param name="_itemDetail"></param>
    /// <param name="_isDiamond"></param>
    public void SetBuyItem(ItemCore.ItemType _type, int _itemNumber, int _itemPrice, int _buyCount, 
        Sprite _itemSprite, string _itemName, string _itemDetail, bool _isDiamond , CaptureItem.CaptureType _capType = CaptureItem.CaptureType.Tap)
    {
        m_BuyItemInfomation = new BuyInfomation(_type, _itemNumber, _itemPrice, _capType);
        m_BuyItemImage.sprite = _itemSprite;
        m_BuyItemName.text = _itemName;
        m_BuyItemDetail.text = _itemDetail;

        m_BuyCount = _buyCount;
        m_IsDiamond = _isDiamond;

        // Only sets the animator flag; the window's image and texts are already filled, so the
        // open animation shows the new item.
        StartWindow();
    }

    /// <summary>
    /// 購入できるかチェックする
    /// </summary>
    /// <param name="_price"></param>
    /// <returns></returns>
    public bool IsBuyItem(int _price)
    {
        // Checks fish points only; diamond purchases are checked separately in BuyFishPoint. An
        // equal balance counts as enough: 300 points buy a 300-point item.
        if (SingletonMonoBehaviour<PlayerCore>.Instance.GetFishPoint() >= _price)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    void BuyFishPoint(int _count, int _diaPrice)
    {
        if (_diaPrice > SingletonMonoBehaviour<PlayerCore>.Instance.GetDiamond())
        {
            // OpenStore is passed as the window's callback, so the player can go from this message
            // to the store.
            SingletonMonoBehaviour<UiCore>.Instance.SystemWindow("ダイヤが足りません\nダイヤを購入しますか？",
                SingletonMonoBehaviour<PlayerCore>.Instance.OpenStore, null);
            return;
        }

        // Points are added before diamonds are taken, both after the balance check above. For
        // example, with 50 diamonds held, price 30 and count 100, this adds 100 points and passes
        // -30 to ReduceDiamond.
        SingletonMonoBehaviour<PlayerCore>.Instance.AddFishPoint(_count);
        SingletonMonoBehaviour<PlayerCore>.Instance.ReduceDiamond(-_diaPrice);

        SingletonMonoBehaviour<UiCore>.Instance.SystemWindow("フィッシュポイント\n" + _count + "\nを購入しました");
    }

    /// <summary>
    /// どのタブで購入したかを確かめる
    /// </summary>
    public void BuyItem()
    {
        //ダイヤを消費してフィッシュポイントを生成する
        if (m_IsDiamond)
        {
            // Returns before QuitWindow, so the ItemStart flag stays true after a diamond
            // exchange.
            BuyFishPoint(m_BuyCount, m_BuyItemInfomation.buyItemPrice);
            return;
        }

        if (!IsBuyItem(m_BuyItemInfomation.buyItemPrice))
        {
            SingletonMonoBehaviour<UiCore>.Instance.SystemWindow("ポイントが足りません");
            return;
        }

        Debug.Log("ItemType :" + m_BuyItemInfomation.buyItemType);
        Debug.Log("ItemNumber :" + m_BuyItemInfomation.buyItemNumber);
        Debug.Log("ItemCount :" + 1);
        Debug.Log(-m_BuyItemInfomation.buyItemPrice + " 円使いました");

        // 購入効果音再生
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("34General_ItemBuy");

        // Always adds a quantity of 1, whatever m_BuyCount holds.
        SingletonMonoBehaviour<ItemCore>.Instance.AddItem(m_BuyItemInfomation.buyItemType,
            m_BuyItemInfomation.buyItemNumber, 1, m_BuyItemInfomation.buyCapType);

        // Spends by adding the negated price: 500 points and a 300 price leave 200.
        SingletonMonoBehaviour<PlayerCore>.Instance.AddFishPoint(-m_BuyItemInfomation.buyItemPrice);

        QuitWindow();
    }

    /// <summary>
    /// 商品ウィンドウ開く
    /// </summary>
    public void StartWindow()
    {
        // "ItemStart" is the animator bool shared with QuitWindow: true opens the window, false
        // closes it.
        m_Anim.SetBool("ItemStart", true);
    }

    /// <summary>
    /// 商品ウィンドウ閉じる
    /// </summary>
    public void QuitWindow()
    {
        m_Anim.SetBool("ItemStart", false);
    }
}
