/*
 * Drives the weekly event screen. It hides the event button when EventCore reports no active
 * event, spins a background effect, and builds one reward node per entry of EventCore's reward
 * list. PlayerCore tells each node whether the player has already received its reward and whether
 * their event points reach its threshold. The instance is exposed through the static main field,
 * set in Awake.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WeeklyEvent : MonoBehaviour
{
    public static WeeklyEvent main;

    [SerializeField] private GameObject m_EventButton;
    [SerializeField] private Text m_WeeklyEventTitle;
    [SerializeField] private Text m_WeeklyEventPoint;
    [SerializeField] private GameObject m_WeeklyEventNode;
    [SerializeField] private Transform m_WeeklyEventParent;
    [SerializeField] private GameObject m_BackEffect;
    List<WeeklyEventNode> m_wEventNodeList = new List<WeeklyEventNode>();

    void Awake()
    {
        // Each Awake overwrites main, so it refers to the last instance woken.
        main = this;
    }

	// Use this for initialization
	void Start () {
        if(!EventCore.Instance.m_EventSettingData.eventIsActive)
        {
            m_EventButton.SetActive(false);
        }
        else
        {
            UpdateEventPond();
        }
	}

	// Update is called once per frame
	void Update () {
        if(m_BackEffect != null)
        {
            // Turns one degree per frame, so the spin speed depends on the frame rate.
            m_BackEffect.transform.Rotate(0, 0, -1);
        }
	}

    private void UpdateEventPond()
    {
        if(EventCore.Instance.m_EventSettingData.eventPond == 0)
        {
            return;
        }
    }

    private bool IsGetReward(string _rewardEventCode, int _rewardnumber)
    {
        // Returns true when the reward is still unclaimed. PlayerCore records a received reward
        // under the code eventCode + rewardNumber.
        if(PlayerCore.Instance.GetEventReward(_rewardEventCode))
        {
            return false;
        }
        else
        {
            return true;
        }
    }
    private bool CanGetReward(string _rewardEventCode, int _rewardnumber)
    {
        // Compares the current event's points with the threshold of reward entry _rewardnumber.
        // Equal points count as enough.
        if(PlayerCore.Instance.GetEventPoint(EventCore.Instance.m_EventSettingData.eventCode) < EventCore.Instance.m_EventRewardList[_rewardnumber].eventPoint)
        {
            return false;
        }
        else
        {
            return true;
        }
    }
    public void CreateWeeklyEventNode()
    {
        if(!EventCore.Instance.m_EventSettingData.eventIsActive)
        {
            return;
        }

        m_WeeklyEventTitle.text = EventCore.Instance.m_EventSettingData.eventName;
        m_WeeklyEventPoint.text = "" + PlayerCore.Instance.GetEventPoint(EventCore.Instance.m_EventSettingData.eventCode) + " ポイント";
        Debug.Log("現在のポイントは" + m_WeeklyEventPoint.text);

        for (int i = 0; i < EventCore.Instance.m_EventRewardList.Count; i++)
        {
            GameObject n_wEventNode_L = Instantiate(m_WeeklyEventNode, Vector3.zero, Quaternion.identity) as GameObject;
            // SetParent keeps the world transform by default, which can change the local scale
            // under a scaled parent. The scale is therefore reset to one afterwards.
            n_wEventNode_L.transform.SetParent(m_WeeklyEventParent);
            n_wEventNode_L.GetComponent<RectTransform>().localScale = Vector3.one;

            WeeklyEventNode n_wEventNodeData = n_wEventNode_L.GetComponent<WeeklyEventNode>();
            // The reward code is the event code followed by the reward number as text, so the same
            // reward maps to the same code every time.
            bool isGetReward = IsGetReward(EventCore.Instance.m_EventSettingData.eventCode + EventCore.Instance.m_EventRewardList[i].rewardNumber, i);
            bool canGetReward = CanGetReward(EventCore.Instance.m_EventSettingData.eventCode + EventCore.Instance.m_EventRewardList[i].rewardNumber, i);
            ItemCore.ItemInfo t_itemInfo = EventCore.Instance.m_EventRewardList[i].GetItemInfo();
            n_wEventNodeData.SetRewardContent(EventCore.Instance.m_EventRewardList[i].rewardNumber, t_itemInfo.itemName, EventCore.Instance.m_EventRewardList[i].GetItemType(), EventCore.Instance.m_EventRewardList[i].rewardTypeNumber, EventCore.Instance.m_EventRewardList[i].rewardCaptureTypeNumber,
            t_itemInfo.itemSprite, EventCore.Instance.m_EventRewardList[i].rewardCount, EventCore.Instance.m_EventRewardList[i].eventPoint, isGetReward, canGetReward);
            m_wEventNodeList.Add(n_wEventNodeData);

            // The final reward entry is moved to the top of the parent's children and marked with
            // LastReward.
            if(i == EventCore.Instance.m_EventRewardList.Count - 1)
            {
                n_wEventNode_L.transform.SetAsFirstSibling();
                n_wEventNodeData.LastReward();
            }
        }
    }
}
