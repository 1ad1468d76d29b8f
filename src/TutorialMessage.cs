/*
 * Typewriter display for the tutorial's messages. Once TutorialManager reports m_IsInit,
 * MessageAnimation reveals one more character of m_NowMessage per interval. NextAnim then blinks
 * the finish marker after the text is complete. m_MessageNumber tracks the current task and
 * changes only in NextMessage, which TutorialManager calls from NextTask. SkipMessage handles
 * clicks, first completing the text and then advancing a Message task.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialMessage : MonoBehaviour
{
    public static TutorialMessage main;
    /// <summary>
    /// メッセージ速度
    /// </summary>
    private float m_MessageInterval = 0.05f;

    /// <summary>
    /// 表示するテキスト
    /// </summary>
    [SerializeField] Text m_UiText;
    [SerializeField] GameObject m_UiFinish;

    /// <summary>
    /// Characters revealed so far; reaching the message length marks the message finished.
    /// </summary>
    private int m_MessageCount;
    private int m_MessageNumber;
    private float m_MessageIntervalTimer;
    public bool m_IsFinish;
    private bool m_IsFinishAction = false;
    [SerializeField] string m_NowMessage;

    private float m_FinishObjTimer = 0;
    private bool m_FinishSwitch = false;

    private void Awake()
    {
        main = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        // Relies on TutorialManager.main set in its Awake; m_MessageNumber is 0 here, so this
        // reads the first task's message.
        m_NowMessage = TutorialManager.main.m_TutorialTasks[m_MessageNumber].message;
    }

    // Update is called once per frame
    void Update()
    {
        MessageAnimation();
        NextAnim();

        return;
    }

    void NextAnim()
    {
        if (!m_IsFinish)
        {
            return;
        }

        // The marker takes the current switch value, which flips every 0.2 unscaled seconds, so it
        // blinks.
        m_UiFinish.SetActive(m_FinishSwitch);
        m_FinishObjTimer += Time.unscaledDeltaTime;

        if (m_FinishObjTimer > 0.2f)
        {
            m_FinishObjTimer = 0f;
            m_FinishSwitch = !m_FinishSwitch;
        }
    }

    /// <summary>
    /// アニメーション形式でメッセージを表示する
    /// </summary>
    void MessageAnimation()
    {
        if (!TutorialManager.main.m_IsInit)
        {
            return;
        }

        // Also reached right after SkipMessage sets m_MessageCount to the length, so the full text
        // is written once here.
        if (m_MessageCount >= m_NowMessage.Length)
        {
            // メッセージ表示完了
            m_IsFinish = true;
            if (!m_IsFinishAction)
            {
                m_IsFinishAction = true;
                m_UiText.text = m_NowMessage;
                m_UiFinish.SetActive(true);
            }
            return;
        }
        

        m_MessageIntervalTimer += Time.unscaledDeltaTime;

        // メッセージ速度分タイマーが動いたら
        if (m_MessageIntervalTimer >= m_MessageInterval)
        {
            // The timer is reset, not reduced, so at most one character appears per frame. At 60
            // fps the 0.05 s interval takes three frames, so a 20-character message takes about
            // one second.
            m_MessageIntervalTimer = 0f;
            m_MessageCount +=1 ;
            m_UiText.text = m_NowMessage.Substring(0, m_MessageCount);
        }

        return;
    }

    public void SkipMessage()
    {
        // メッセージが終了してないならアニメーション時間をスキップ
        if (!m_IsFinish)
        {
            // Only jumps the count; the next MessageAnimation writes the full text and shows the
            // marker.
            m_MessageCount = m_NowMessage.Length;
            m_MessageIntervalTimer = 0f;
            m_IsFinish = true;
            return;
        }

        // タスクがメッセージなら次のタスクへ進む
        if (TutorialManager.main.m_TutorialTasks[m_MessageNumber].taskAction == TutorialManager.TaskAction.Message)
        {
            TutorialManager.main.NextTask();
            return;
        }

        return;
    }

    public void ResetMessage()
    {
        m_UiText.text = string.Empty;
    }

    /// <summary>
    /// 次のメッセージを表示する
    /// </summary>
    public void NextMessage()
    {
        // Same bound as NextTask, so both indexes stop at the last task together.
        if (m_MessageNumber < TutorialManager.main.m_TutorialTasks.Count - 1)
        {
            // メッセージ初期化
            m_UiText.text = string.Empty;
            m_FinishSwitch = false;
            m_FinishObjTimer = 0f;
            m_UiFinish.SetActive(false);
            m_MessageNumber += 1;
            m_MessageIntervalTimer = 0f;
            m_MessageCount = 0;
            m_IsFinish = false;
            m_IsFinishAction = false;
            m_NowMessage = TutorialManager.main.m_TutorialTasks[m_MessageNumber].message;
        }
        else
        {
            Debug.Log("このページのチュートリアルは終了です");
        }
    }
}
