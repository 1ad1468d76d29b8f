/*
 * One row of the event reward list. SetRewardContent fills the row and decides whether its button
 * can be pressed. GetReward grants the item, marks the row as received and records it in
 * PlayerCore. LastReward gives the final row a different background and a spinning effect.
 */
using UnityEngine;
using UnityEngine.UI;

public class WeeklyEventNode : MonoBehaviour
{
    public Image m_EventRewardImage;
    public Text m_EventRewardCountText;
    public Text m_EventPointText;
    public Button m_EventRewardGetButton;
    public Text m_EventRewardGetButtonText;

    private int m_RewardNumber;
    private string m_ItemName;
    private ItemCore.ItemType m_RewardItemType;
    private int m_RewardItemTypeNumber;
    private CaptureItem.CaptureType m_RewardCaptureItemType;
    private int m_RewardCount;

    [SerializeField] GameObject m_LastRewardEffect;
    [SerializeField] Sprite m_LastSprite;
    private bool m_IsLast;

    public void SetRewardContent(int _rewardNum,string _itemname, ItemCore.ItemType _type,
        int _typeNumber, int _captureNumber, Sprite _s, int _rewardcount,int _eventpoint,
        bool _isGet, bool _canGet)
    {
        m_RewardNumber = _rewardNum;
        m_ItemName = _itemname;
        m_RewardItemType = _type;
        m_RewardItemTypeNumber = _typeNumber;
        // Enum.ToObject converts the int without a range check, so a number outside CaptureType
        // still becomes a value of that type.
        m_RewardCaptureItemType = (CaptureItem.CaptureType)System.Enum.ToObject(typeof(CaptureItem.CaptureType), _captureNumber);
        m_EventRewardImage.sprite = _s;
        m_RewardCount = _rewardcount;
        m_EventRewardCountText.text = _rewardcount.ToString();
        m_EventPointText.text = _eventpoint + " ポイント";

        // The button ends up enabled only when both _canGet and _isGet are true. If _isGet is
        // false, the label reads 獲得済み and the button is disabled whatever _canGet is.
        m_EventRewardGetButton.interactable = _canGet;
        if(!_isGet)
        {
            m_EventRewardGetButtonText.text = "獲得済み";
            m_EventRewardGetButton.interactable = false;
        }
    }

    void Update()
    {
        // Rotates only after LastReward, one degree per frame in the reverse direction.
        if (!m_IsLast) return;
        m_LastRewardEffect.transform.Rotate(0, 0, -1);
    }

    public void LastReward() 
    {
        m_LastRewardEffect.SetActive(true);
        m_IsLast = true;
        gameObject.GetComponent<Image>().sprite = m_LastSprite;
    }

    public void GetReward()
    {
        // Disables the button before granting, so the row reads as received from here on.
        m_EventRewardGetButton.interactable = false;
        m_EventRewardGetButtonText.text = "獲得済み";
        ItemEffect.main.PlayAnimation(m_EventRewardImage.sprite, m_ItemName, "イベント報酬獲得");
        // Grants the type, number, count and capture type stored by SetRewardContent. A received
        // flag is then saved under the event code combined with m_RewardNumber, so each row of
        // each event has its own flag.
        SingletonMonoBehaviour<ItemCore>.Instance.AddItem(m_RewardItemType,m_RewardItemTypeNumber, m_RewardCount,m_RewardCaptureItemType);

        //受取済み判定保存
        SingletonMonoBehaviour<PlayerCore>.Instance.SetEventReward(SingletonMonoBehaviour<EventCore>.Instance.m_EventSettingData.eventCode + m_RewardNumber, true);

        // The final reward plays a different sound effect from the other rows.
        if(m_IsLast)
        {
            SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("43Gacha_ItemGet3");
        }
        else
        {
            SingletonMonoBehaviour<SoundManager>.Instance.
                PlaySe("41Gacha_ItemGet1");
        }
    }
}
