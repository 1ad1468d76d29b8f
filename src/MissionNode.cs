/*
 * Displays one mission or event row. SetMissionTarget resolves the target creature through
 * CollectionCore and shows its name, the required count and a progress bar. GetReward claims the
 * item reward once. The one-argument overload also shows the reward item and enables the reward
 * button when the count is reached. The two-argument overload instead shows the creature image and
 * records the event type. The claimed flag lives in MissionCore, keyed by missionNumber, so a
 * rebuilt node still shows a claimed reward.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionNode : MonoBehaviour
{
    public Image    m_MissionImage          = null;
    public Text     m_RewardCountText       = null;
    public Text     m_MissionText           = null;
    public Image    m_MissionProgressImage  = null;
    public Text     m_MissionProgressTest   = null;

    [SerializeField]
    private Button  m_RewardButton          = null;
    [SerializeField]
    private Text    m_RewardButtonText      = null;

    private string  m_MissionTarget         = null;
    private int     m_MissionTargetCount    = 0;
    private int     m_MissionTargetCountLimit = 0;

    /// <summary>
    /// Assigned only when missionNumber is non-negative; GetReward reads it.
    /// </summary>
    private MissionCore.MissionData m_missionData;

    private EventCore.EventType m_EventType;

    /// <summary>
    /// Resets visuals so a node given a negative missionNumber shows placeholder text and an empty
    /// bar.
    /// </summary>
    private void Initialize()
    {
        m_MissionImage.sprite               = null;
        m_MissionText.text                  = "None";
        m_MissionProgressImage.fillAmount   = 0f;
        m_MissionProgressTest.text          = "None";

        m_EventType                         = EventCore.EventType.None;
    }

    /// <summary>
    /// A claimed mission returns early; otherwise the effect plays, the claim is recorded and then
    /// the item is added, so a second press does nothing.
    /// </summary>
    public void GetReward()
    {
        if (SingletonMonoBehaviour<MissionCore>.Instance.IsGetMission(m_missionData.missionNumber))
        {
            return;
        }

        // missionIncentive is stored as a string and must parse as an integer item ID.
        var item = SingletonMonoBehaviour<ItemCore>.Instance.GetItemInfo(int.Parse(m_missionData.missionIncentive), m_missionData.missionIncentiveTypeNumber);

        // The label joins item name and count, e.g. count 3 puts "3" directly after the name.
        ItemEffect.main.PlayAnimation(item.itemSprite, item.itemName + m_missionData.missionIncentiveCount, "ミッション報酬");

        SingletonMonoBehaviour<MissionCore>.Instance.SetIsGetMission(m_missionData.missionNumber);

        SingletonMonoBehaviour<ItemCore>.Instance.
            AddItem(
                int.Parse(m_missionData.missionIncentive),
                m_missionData.missionIncentiveTypeNumber,
                m_missionData.missionIncentiveCount,
                m_missionData.missionIncentiveCaptureTypeNumber);
        m_RewardButton.interactable = false;
        m_RewardButtonText.text     = "獲得済み";
    }

    public void SetMissionTarget(MissionCore.MissionData _data)
    {
        Initialize();

        if (_data.missionNumber < 0)
        {
            return;
        }

        m_missionData               = _data;

        Debug.Log("ミッションのターゲットID" + _data.missionTarget);

        var collection              = SingletonMonoBehaviour<CollectionCore>.Instance.GetCollectionData(_data.missionTarget);

        Debug.Log(m_missionData.missionIncentive);

        var item                    = SingletonMonoBehaviour<ItemCore>.Instance.GetItemInfo(int.Parse(m_missionData.missionIncentive), m_missionData.missionIncentiveTypeNumber);

        m_MissionImage.sprite       = item.itemSprite;
        m_MissionTarget             = collection.collectionName;

        m_MissionTargetCountLimit   = _data.missionCountLimit;

        m_MissionText.text          = m_MissionTarget+"を"+ m_MissionTargetCountLimit + "匹救出";

        m_MissionTargetCount        = _data.missionCount;
        
        // Cast to float avoids integer division: 3 of 10 gives 0.3 rather than 0. fillAmount is
        // clamped to 0 through 1, so counts past the limit show a full bar.
        m_MissionProgressImage.fillAmount   = (float)m_MissionTargetCount / (float)m_MissionTargetCountLimit;

        m_MissionProgressTest.text          = m_MissionTargetCount + "/" + m_MissionTargetCountLimit;

        m_RewardCountText.text      = m_missionData.missionIncentiveCount.ToString();

        // Enabled only once the count reaches the limit, then forced off below if the reward was
        // already claimed.
        if (m_MissionTargetCount >= m_MissionTargetCountLimit)
        {
            m_RewardButton.interactable = true;
        }
        else
        {
            m_RewardButton.interactable = false;
        }

        if (SingletonMonoBehaviour<MissionCore>.Instance.IsGetMission(m_missionData.missionNumber))
        {
            m_RewardButton.interactable = false;
            m_RewardButtonText.text     = "獲得済み";
        }

    }

    public void SetMissionTarget(MissionCore.MissionData _data , EventCore.EventType _type)
    {
        Initialize();

        if (_data.missionNumber < 0)
        {
            return;
        }

        m_missionData = _data;
        m_EventType                 = _type;

		Debug.Log("ミッションのターゲットID" + _data.missionTarget);

        var collection              = SingletonMonoBehaviour<CollectionCore>.Instance.GetCollectionData(_data.missionTarget);

        m_MissionImage.sprite       = collection.collectionSprite;
        m_MissionTarget             = collection.collectionName;

        m_MissionTargetCountLimit   = _data.missionCountLimit;

        m_MissionText.text          = m_MissionTarget + " を " + m_MissionTargetCountLimit+ "匹 捕獲せよ!";

        m_MissionTargetCount        = _data.missionCount;

        m_MissionProgressImage.fillAmount   = (float)m_MissionTargetCount / (float)m_MissionTargetCountLimit;

        m_MissionProgressTest.text          = m_MissionTargetCount + "/" + m_MissionTargetCountLimit;
    }
}
