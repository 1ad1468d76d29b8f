/*
 * Holds one creature's collection entry as a grid tile and opens its detail card. SetCollection
 * copies the data, picks the type icon, reads the capture count and records from CollectionCore,
 * and masks the tile when nothing has been caught. CollectionContent reads GetRare and
 * GetCreatureType to filter the tiles, and PopUpDetail formats the records and passes everything
 * to the shared CollectionCard.
 */
using UnityEngine;
using UnityEngine.UI;

public class CollectionNode : MonoBehaviour
{
    #region 変数
    //
    // データベースで登録する場合、こういう場所でUnityのコンポーネント
    // （今回はImage）を登録するのはストレスになるからやめたほうがよさそう。
    //
    public Image              m_CollectionImageSprite;
    public Text               m_CollectionNameText;
    public Image              m_CollectionCreatureType;

    //コレクションカード
    private CollectionCard m_CollectionCard;

    //生物のタイプ
    [SerializeField] private Sprite[] m_CollectionCreatureSprite;

    /// <summary>
    /// Set only by SetCollection, which must run before any getter or PopUpDetail.
    /// </summary>
    private CreatureType m_CollectionType;
    private int          m_CollectionRare;
    private string       m_CollectionID;
    private string       m_CollectionName;
    private string       m_CollectionDetail;
    private string       m_CollectionBunpu;
    private string       m_CollectionSeitai;
    private string       m_CollectionSyokusei;
    private string       m_CollectionSonota;
    private Sprite       m_CollectionSprite;

    //捕獲数と最大記録
    private int          m_TotalCount;
    private float        m_MaxSize;
    /// <summary>
    /// Kept in grams; PopUpDetail switches to kg from 1000 upward.
    /// </summary>
    private float        m_MaxWeight;
    #endregion

    #region ソート用のタイプを取得
    //ソート用のタイプを取得
    public CreatureType GetCreatureType()
    {
        // Read by the grid filter.
        return m_CollectionType;
    }
    #endregion

    #region コレクションカードをセットする
    //コレクションカードをセットする
    public void SetCollection(CollectionData _data, CollectionCard _card)
    {
        m_CollectionType          = _data.collectionType;
        m_CollectionRare          = _data.collectionRare;
        m_CollectionSprite        = _data.collectionSprite;
        m_CollectionName          = _data.collectionName;
        m_CollectionDetail        = _data.collectionDetail;
        m_CollectionBunpu         = _data.collectionBunpu;
        m_CollectionSeitai        = _data.collectionSeitai;
        m_CollectionSyokusei      = _data.collectionShokusei;
        m_CollectionSonota        = _data.collectionSonota;
        // The collection number is both the id for the fish display and the key for the record
        // lookups below.
        m_CollectionID            = _data.collectionNumber;

        if (_data.collectionType == CreatureType.Native)
        {
            Debug.Log("在来種");
            // Native uses icon 0, and every other type uses icon 1.
            m_CollectionCreatureType.sprite = m_CollectionCreatureSprite[0];
        }
        else
        {
            Debug.Log("外来種");
            m_CollectionCreatureType.sprite = m_CollectionCreatureSprite[1];
        }

        // Count, size and weight records are looked up by collection number.
        m_TotalCount = CollectionCore.Instance.GetCreatureTotalCount(_data.collectionNumber);
        m_MaxSize    = CollectionCore.Instance.GetCreatureMaxSize(_data.collectionNumber);
        m_MaxWeight  = CollectionCore.Instance.GetCreatureMaxWeight(_data.collectionNumber);

        // Runs before the card is stored; only PopUpDetail needs the card.
        UpdateInfo();

        m_CollectionCard = _card;
    }
    #endregion

    #region 未取得時、取得した情報に更新する
    //未取得時、取得した情報に更新する
    private void UpdateInfo()
    {
        // The real sprite and name are written first and then overwritten by the mask when nothing
        // has been caught.
        m_CollectionImageSprite.sprite = m_CollectionSprite;
        m_CollectionNameText.text      = m_CollectionName;

        if (!IsCapture())
        {
            m_CollectionNameText.text         = "???";
            // An opaque black tint turns the sprite into a silhouette.
            m_CollectionImageSprite.color     = new Color(0f, 0f, 0f, 1f);
        }
    }
    #endregion

    #region 捕獲済みかどうか取得
    //捕獲済みかどうか取得
    public bool IsCapture()
    {
        // Any count above zero counts as caught.
        return m_TotalCount > 0;
    }
    #endregion

    #region レアを取得する
    //ソート用のレア度を取得する
    public int GetRare()
    {
        return m_CollectionRare;
    }
    #endregion

    #region 詳細画面の表示
    //詳細画面の表示
    public void PopUpDetail()
    {
        // Same test as IsCapture.
        bool isGet = m_TotalCount > 0 ? true : false;
        string weight = string.Empty;
        string weightName = string.Empty;

        if (m_MaxWeight >= 1000)
        {
            // 2500 gives "2.50" with kg; 850 gives "850.00" with g. N2 rounds to two decimals and
            // uses the current culture's separators.
            weight = (m_MaxWeight / 1000).ToString("N2");
            weightName = "kg";
        }
        else
        {
            weight = m_MaxWeight.ToString("N2");
            weightName = "g";
        }
        
        m_CollectionCard.PlayCard(m_CollectionSprite, m_CollectionID, m_CollectionName, m_TotalCount.ToString(),
                                                m_MaxSize.ToString("N2"), weight, weightName,
                                                m_CollectionDetail, m_CollectionBunpu, m_CollectionSeitai, 
                                                m_CollectionSyokusei, m_CollectionSonota,
                                                isGet, m_CollectionType, m_CollectionRare);
    }
    #endregion
}
