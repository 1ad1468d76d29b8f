/*
 * Fills and animates the detail card for one creature in the collection. PlayCard writes the
 * texts, hides empty sections, picks the card and badge sprites, and either loads the separate
 * fish display or masks the card for creatures not yet caught. Update moves that fish display to
 * the card's attach point every frame. CloseCard only clears the animator flag that PlayCard sets.
 */
using UnityEngine;
using UnityEngine.UI;

public class CollectionCard : MonoBehaviour
{
    [SerializeField] private Image m_Image;
    [SerializeField] private Text m_CreatureName;
    [SerializeField] private Text m_CaptureCount;
    [SerializeField] private Text m_MaxSize;
    [SerializeField] private Text m_MaxWeight;
    [SerializeField] private Text m_MaxWeightName;

    [SerializeField] private GameObject m_KeitaiTitle;
    [SerializeField] private Text m_KeitaiDiscription;

    [SerializeField] private GameObject m_BunpuTitle;
    [SerializeField] private Text m_BunpuDiscription;

    [SerializeField] private GameObject m_SeitaiTitle;
    [SerializeField] private Text m_SeitaiDiscription;

    [SerializeField] private GameObject m_ShokuseiTitle;
    [SerializeField] private Text m_ShokuseiDiscription;

    [SerializeField] private GameObject m_SonotaTitle;
    [SerializeField] private Text m_SonotaDiscription;

    [SerializeField] private Text m_TypeName;

    /// <summary>
    /// Cached in Start, so PlayCard and CloseCard need Start to have run first.
    /// </summary>
    private Animator m_CardAnimation;

    [SerializeField] private Canvas m_canvas;
    [SerializeField] private RectTransform m_AttachPosition;

    //アタッチ用
    [SerializeField] private Image m_CardImage;
    [SerializeField] private Image m_RareBadgeImage;

    /// <summary>
    /// Index 0 is the native card and index 1 the alien card.
    /// </summary>
    [SerializeField] private Sprite[] m_Cards;
    /// <summary>
    /// Indexed by rarity minus one.
    /// </summary>
    [SerializeField] private Sprite[] m_RareBadges;

    // Use this for initialization
    void Start()
    {
        m_CardAnimation = GetComponent<Animator>();
    }

    //魚表示の位置設定
    void Update()
    {
        // Runs every frame while enabled, so the fish display follows the attach point wherever
        // the card moves.
        FishDisplayManager.Instance.FishPosition(GetWorldPositionFromRectPosition(m_AttachPosition));
    }

    //魚表示の位置とカードが合うように調整するメソッド
    Vector3 GetWorldPositionFromRectPosition(RectTransform rect)
    {
        // Projects the rect's world position to screen space through the canvas camera.
        Vector2 v = RectTransformUtility.WorldToScreenPoint(m_canvas.worldCamera, rect.position);
        Vector3 worldPoint = Vector3.zero;
        // Maps that screen point back to a world point on the rect's plane, which becomes the fish
        // display position.
        RectTransformUtility.ScreenPointToWorldPointInRectangle(rect, v, m_canvas.worldCamera, out worldPoint);
        return worldPoint;
    }

    //魚表示の初期化
    void FishInfo(string _id)
    {
        // Loads the creature data for this id into the fish display and makes it visible.
        FishDisplayManager.Instance.LoadData(CollectionCore.Instance.GetFishDataInfo(_id));
        FishDisplayManager.Instance.SetActive(true);

        FishDisplayManager.Instance.OrderInLayerChange(10);
    }

    //カードのポップ
    public void PlayCard(Sprite _sp, string _id, string _name, string _count, string _size, string _weight, string _weightname,
                        string _discription, string _bunpu, string _seitai, string _shokusei, string _sonota, bool _isGet, CreatureType _type,
        int _rare)
    {
        m_Image.sprite = _sp;
        m_CreatureName.text = _name;
        m_CaptureCount.text = _count;
        m_MaxSize.text = _size;
        m_MaxWeight.text = _weight;
        m_MaxWeightName.text = _weightname;

        // A dash anywhere in the text hides both the section title and its body, so "-" and "a-b"
        // both hide. The same rule repeats for the four sections below.
        if (!_discription.Contains("-"))
        {
            m_KeitaiDiscription.text = _discription;
            m_KeitaiTitle.SetActive(true);
            m_KeitaiDiscription.gameObject.SetActive(true);
        }
        else
        {
            m_KeitaiDiscription.text = string.Empty;
            m_KeitaiTitle.SetActive(false);
            m_KeitaiDiscription.gameObject.SetActive(false);
        }
        if (!_bunpu.Contains("-"))
        {
            m_BunpuDiscription.text = _bunpu;
            m_BunpuTitle.SetActive(true);
            m_BunpuDiscription.gameObject.SetActive(true);
        }
        else
        {
            m_BunpuDiscription.text = string.Empty;
            m_BunpuTitle.SetActive(false);
            m_BunpuDiscription.gameObject.SetActive(false);
        }
        if (!_shokusei.Contains("-"))
        {
            m_ShokuseiDiscription.text = _shokusei;
            m_ShokuseiTitle.SetActive(true);
            m_ShokuseiDiscription.gameObject.SetActive(true);
        }
        else
        {
            m_ShokuseiDiscription.text = string.Empty;
            m_ShokuseiTitle.SetActive(false);
            m_ShokuseiDiscription.gameObject.SetActive(false);
        }
        if (!_seitai.Contains("-"))
        {
            m_SeitaiDiscription.text = _seitai;
            m_SeitaiTitle.SetActive(true);
            m_SeitaiDiscription.gameObject.SetActive(true);
        }
        else
        {
            m_SeitaiDiscription.text = string.Empty;
            m_SeitaiTitle.SetActive(false);
            m_SeitaiDiscription.gameObject.SetActive(false);
        }
        if (!_sonota.Contains("-"))
        {
            m_SonotaDiscription.text = _sonota;
            m_SonotaTitle.SetActive(true);
            m_SonotaDiscription.gameObject.SetActive(true);
        }
        else
        {
            m_SonotaDiscription.text = string.Empty;
            m_SonotaTitle.SetActive(false);
            m_SonotaDiscription.gameObject.SetActive(false);
        }

        // Any other type keeps the card sprite and type name left by the previous card.
        switch (_type)
        {
            case CreatureType.Native:
                m_CardImage.sprite = m_Cards[0];
                m_TypeName.text = "在来種";
                break;
            case CreatureType.Alien:
                m_CardImage.sprite = m_Cards[1];
                m_TypeName.text = "外来種";
                break;
        }

        // Rarity 1 selects badge 0; _rare must lie between 1 and the number of badges.
        m_RareBadgeImage.sprite = m_RareBadges[_rare - 1];

        if (_isGet)
        {
            // The flat sprite becomes fully transparent, and FishInfo shows the fish display in
            // its place.
            m_Image.color = new Color(0f, 0f, 0f, 0f);

            FishInfo(_id);
        }
        else
        {
            // Sections hidden by the dash rule stay hidden; only their text becomes ???.
            FishDisplayManager.Instance.SetActive(false);

            m_Image.color = Color.black;
            m_CreatureName.text = "?";
            m_CaptureCount.text = "0";
            m_MaxSize.text = "???";
            m_MaxWeight.text = "???";
            m_MaxWeightName.text = "g";
            m_KeitaiDiscription.text = "???";
            m_BunpuDiscription.text = "???";
            m_SeitaiDiscription.text = "???";
            m_ShokuseiDiscription.text = "???";
            m_SonotaDiscription.text = "???";
        }

        // True opens the card; CloseCard sets the same flag back to false.
        m_CardAnimation.SetBool("CardSwitch", true);
    }


    public void CloseCard()
    {
        m_CardAnimation.SetBool("CardSwitch", false);
    }
}
