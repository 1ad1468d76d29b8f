/*
 * Shows one caught fish. UpdateFishInfo copies a GetEventContent record into the UI image and
 * texts, colors the type label and message by CreatureType, and starts or restarts the display
 * animation. It keeps the callback it is given until EndAnim invokes it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using TMPro;

public class GetEventContentNode : MonoBehaviour
{
    [SerializeField] private Image m_FishImage;//魚のイメージ
    [SerializeField] private Text m_FishName;//魚の名前
    [SerializeField] private Text m_FishTypeText;//魚の種類
    [SerializeField] private Text m_Size;//魚のサイズ
    [SerializeField] private Text m_Weight;//魚の重さ
    [SerializeField] private TextMeshProUGUI m_GetTypeText;//超大型級など
    [SerializeField] private Sprite m_DefalutSprite;//魚のデフォルト画像
    private Animator m_Anim;
    private UnityAction m_EndAction;
    /// <summary>
    /// 獲得した魚の個報を格納するクラス
    /// </summary>
    public class GetEventContent
    {
        /// <summary>
        /// The catch record's size and weight arrive as ready-made strings and are shown exactly as
        /// given.
        /// </summary>
        public Sprite m_FishSprite; //魚の画像
        public string m_FishName; //魚の名前
        public CreatureType m_FishType; //魚の種類
        public string m_FishSize; //魚のサイズ
        public string m_FishWeight; //魚の重さ
        public string m_GetMessage; //超大型級などのメッセージ

        public GetEventContent(Sprite _s, string _name, CreatureType _type, string _size, string _weight, string _message)
        {
            m_FishSprite = _s;
            m_FishName = _name;
            m_FishType = _type;
            m_FishSize = _size;
            m_FishWeight = _weight;
            m_GetMessage = _message;
        }
    }

    private void Awake()
    {
        m_Anim = GetComponent<Animator>();
    }

    /// <summary>
    /// 魚の種類の文章を変更
    /// </summary>
    /// <param name="_type">魚の種類</param>
    /// <returns>STring：文章</returns>
    private string GetTypeName(CreatureType _type)
    {
        // Native and Alien get their labels; any other CreatureType gives an empty string, leaving
        // the label blank.
        switch (_type)
        {
            case CreatureType.Native:
                return "在来種";
            case CreatureType.Alien:
                return "外来種";
        }
        return string.Empty;
    }

    /// <summary>
    /// 魚の種類の色を返す
    /// </summary>
    /// <param name="_type">魚の種類</param>
    /// <returns></returns>
    private Color GetTypeColor(CreatureType _type)
    {
        // Native is cyan and Alien is red; any other type keeps the starting cyan.
        Color c = new Color32(0, 255, 255, 255);
        switch (_type)
        {
            case CreatureType.Native:
                c = new Color32(0, 255, 255, 255);
                break;
            case CreatureType.Alien:
                c = new Color32(255, 0, 0, 255);
                break;
        }
        return c;
    }

    /// <summary>
    /// 魚の個報を更新
    /// </summary>
    /// <param name="_gec">魚のデータ</param>
    public void UpdateFishInfo(GetEventContent _gec, UnityAction _afterAction)
    {
        m_FishImage.sprite = _gec.m_FishSprite;
        // A record without a sprite falls back to the default image, so the slot still shows a
        // picture.
        if (_gec.m_FishSprite == null)
        {
            m_FishImage.sprite = m_DefalutSprite;
        }
        m_FishName.text = _gec.m_FishName;
        m_FishTypeText.text = GetTypeName(_gec.m_FishType);
        m_Size.text = _gec.m_FishSize;
        m_Weight.text = _gec.m_FishWeight;
        m_GetTypeText.text = _gec.m_GetMessage;
        m_GetTypeText.faceColor = GetTypeColor( _gec.m_FishType);
        m_FishTypeText.color = GetTypeColor(_gec.m_FishType);
        // If the animation is already playing, the current layer-0 state is replayed from
        // normalized time 0, so a new fish restarts the display rather than joining it midway.
        if (m_Anim.GetBool("IsPlay"))
        {
            var info = m_Anim.GetCurrentAnimatorStateInfo(0);
            m_Anim.Play(info.nameHash, 0, 0);
        }
        else
        {
            m_Anim.SetBool("IsPlay", true);
        }
        // Replaced on every update. EndAnim does not clear it, so each EndAnim call runs the
        // latest callback again.
        m_EndAction = _afterAction;
    }

    public void EndAnim()
    {
        if (m_EndAction != null)
        {
            m_EndAction();
        }
    }
}
