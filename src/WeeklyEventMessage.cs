/*
 * Cycles a banner message while an event pond is set. Awake treats a nonzero EventCore eventPond
 * as an active SOS and plays the first message. Update then retriggers the IsPlay animation every
 * five seconds. The text changes only in PlayInfo and EndInfo, which step through three messages.
 */
using UnityEngine;
using UnityEngine.UI;

public class WeeklyEventMessage : MonoBehaviour
{
    private Animator m_InfoAnim;
    [SerializeField] Text m_Message;

    private float m_MessageTimer;
    private int m_MessageCount;

    //----

    private bool m_IsSOS;

    void Awake()
    {
        m_InfoAnim = GetComponent<Animator>();

        // eventPond 0 means no SOS, and in that case neither the first message nor the timer runs.
        if (SingletonMonoBehaviour<EventCore>.Instance.m_EventSettingData.eventPond == 0)
        {
            m_IsSOS = false;
        }
        else
        {
            m_IsSOS = true;
        }

        if (m_IsSOS)
        {
            PlayInfo();
        }
    }

    void Update()
    {
        if (m_IsSOS)
        {
            CountTimer();
        }     
    }

    private void CountTimer()
    {
        m_MessageTimer += Time.deltaTime;
        // Resets to zero rather than subtracting five, so any time past five seconds in that frame
        // is dropped.
        if(m_MessageTimer >= 5.0f)
        {
            m_MessageTimer = 0;
            m_InfoAnim.SetTrigger("IsPlay");
        }
    }

    public void PlayInfo()
    {
        m_InfoAnim.SetTrigger("IsPlay");
        UpdateText();
    }

    public void EndInfo()
    {
        UpdateText();
    }

    private void UpdateText()
    {
        // The count rises before it is read, so from its start value of 0 the order is case 1,
        // then 2, then 0, then 1 again.
        m_MessageCount++;
        if (m_MessageCount > 2) m_MessageCount = 0;
        m_Message.text = GetMessage(m_MessageCount);
    }

    private string GetMessage(int _count)
    {
        string text = string.Empty;

        switch (_count)
        {
            case 0:
                text = "限定イベント！\n2019年6月21日まで！";
                break;
            case 1:
                // Builds the pond name as PondData plus the event pond number, the same pattern
                // UnlockEvent uses.
                PondData pd = SingletonMonoBehaviour<PondCore>.Instance.GetPondData("PondData" + SingletonMonoBehaviour<EventCore>.Instance.m_EventSettingData.eventPond);
                text = "「" + pd.name + "」\n緊急SOS発令中！";
                break;
            case 2:
                text = "緊急SOS発令中の池は\n獲得ポイント10倍！";
                break;
        }

        return text;
    }
}
