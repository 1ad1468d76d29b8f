/*
 * Steps through m_TutorialTasks one at a time. TutorialMessage keeps its own index and advances it
 * once per NextTask, which keeps it in step with m_TaskNumber. Entering a task positions the
 * message frame, shows only that task's objects and runs its taskEvent list. An Action task also
 * registers CheckTaskAction, so a matching action log advances it. Leaving a task runs its
 * nextEvent list, while Message tasks advance through clicks routed to
 * TutorialMessage.SkipMessage. Nothing advances until InitMove sets m_IsInit after m_StartDelay
 * real seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class TutorialManager : MonoBehaviour
{
    public static TutorialManager main;

    /// <summary>
    /// オブジェクトを制御する
    /// </summary>
    [System.Serializable]
    public class TutorialTask
    {
        public TaskAction taskAction;
        public MessagePosition messagePosition;
        [TextArea]
        public string message = "メッセージ1";
        public string taskLog = "None";
        public List<GameObject> taskObject = new List<GameObject>();
        public List<UnityEvent> taskEvent = new List<UnityEvent>();
        public List<UnityEvent> nextEvent = new List<UnityEvent>();
    }

    public enum MessagePosition
    {
        Bottom,     //">下部"
        Middle,      //">中部"
        Top,          //">上部"
        Out        //">画面外"
    }

    public enum TaskAction
    {
        Message,  //">メッセージ")
        Action    //">アクション"
    }

    /// <summary>
    /// メッセージ表示欄
    /// </summary>
    [SerializeField] RectTransform m_MessageFlame;
    /// <summary>
    /// Index into m_TutorialTasks that starts at 0 and only grows, never past Count - 1; every task
    /// access uses it, so the list must not be empty.
    /// </summary>
    int m_TaskNumber = 0;
    public List<TutorialTask> m_TutorialTasks = new List<TutorialTask>();
    public float m_StartDelay;
    public bool m_IsInit = false;

    private void Awake()
    {
        main = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        GetComponent<Canvas>().worldCamera = Camera.main;
        // InitMove runs only up to its first yield here; the message is reset and the frame placed
        // after the delay.
        StartCoroutine(InitMove());
        // The first task's action hook and events are set up at once, before the start delay ends.
        SetTaskAction();
        PlayTaskEvent();

        // Hides every task object, the first task's included; objects are shown only by
        // SetTaskObject, which runs from NextTask.
        for (int task = 0; task < m_TutorialTasks.Count; task++)
        {
            for (int num = 0; num < m_TutorialTasks[task].taskObject.Count; num++)
            {
                if (m_TutorialTasks[task].taskObject[num] != null)
                {
                    // 一旦タスクオブジェクトを表示しないように設定
                    m_TutorialTasks[task].taskObject[num].SetActive(false);
                }
            }
        }
        return;
    }

    /// <summary>
    /// メッセージタスク中にクリックされたら
    /// メッセージを進める
    /// </summary>
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // Only Message tasks react to clicks; Action tasks wait for CheckTaskAction.
            if ( m_TutorialTasks[m_TaskNumber].taskAction == TaskAction.Message)
            {
                TutorialMessage.main.SkipMessage();
            }
        }
    }

    IEnumerator InitMove()
    {
        // Realtime wait, so the delay still elapses while TutorialStopTime holds Time.timeScale at
        // 0.
        yield return new WaitForSecondsRealtime(m_StartDelay);
        m_IsInit = true;
        TutorialMessage.main.ResetMessage();
        ChangeMessagePosition(m_TutorialTasks[m_TaskNumber].messagePosition);
    }

    void ChangeMessagePosition(MessagePosition _posType)
    {
        switch (_posType)
        {
            case MessagePosition.Bottom:
                // Moves the frame along y only: Bottom -175, Middle 0, Top 175, Out -500.
                m_MessageFlame.anchoredPosition = new Vector3(0, -175, 0);
                break;
            case MessagePosition.Middle:
                m_MessageFlame.anchoredPosition = new Vector3(0, 0, 0);
                break;
            case MessagePosition.Top:
                m_MessageFlame.anchoredPosition = new Vector3(0, 175, 0);
                break;
            case MessagePosition.Out:
                m_MessageFlame.anchoredPosition = new Vector3(0, -500, 0);
                break;
        }
    }

    void SetTaskObject()
    {
        // 一旦全部を消す
        for (int task = 0; task < m_TutorialTasks.Count; task++)
        {
            for (int num = 0; num < m_TutorialTasks[task].taskObject.Count; num++)
            {
                if (m_TutorialTasks[task].taskObject[num] != null)
                {
                    // 一旦タスクオブジェクトを表示しないように設定
                    m_TutorialTasks[task].taskObject[num].SetActive(false);
                }
            }
        }

        // A task with no objects leaves everything hidden.
        if (m_TutorialTasks[m_TaskNumber].taskObject.Count <= 0)
        {
            return;
        }

        // 現在のタスクに合わせたオブジェクトを表示する
        for (int task = 0; task < m_TutorialTasks.Count; task++)
        {
            for (int num = 0; num < m_TutorialTasks[task].taskObject.Count; num++)
            {
                // Only the current task's non-null entries are turned back on; null slots are
                // skipped in both passes.
                if (m_TaskNumber == task && m_TutorialTasks[task].taskObject[num] != null)
                {
                    // タスクオブジェクトを表示する
                    m_TutorialTasks[task].taskObject[num].SetActive(true);
                }
            }
        }
    }

    void SetTaskAction()
    {
        // Runs on every task change, before any callback is registered; only Action tasks register
        // one.
        SingletonMonoBehaviour<ActionLogCore>.Instance.DeleateActionLog();

        if (m_TutorialTasks[m_TaskNumber].taskAction != TaskAction.Action)
        {
            return;
        }

        SingletonMonoBehaviour<ActionLogCore>.Instance.SetUnityActionLog(CheckTaskAction);
    }

    void PlayTaskEvent()
    {
        if (m_TutorialTasks[m_TaskNumber].taskEvent.Count <= 0)
        {
            return;
        }

        // Invokes each UnityEvent in list order; an empty list does nothing.
        for (int task = 0; task < m_TutorialTasks[m_TaskNumber].taskEvent.Count; task++)
        {
            m_TutorialTasks[m_TaskNumber].taskEvent[task].Invoke();
        }
    }

    void PlayNextEvent()
    {
        if (m_TutorialTasks[m_TaskNumber].nextEvent.Count <= 0)
        {
            return;
        }

        for (int task = 0; task < m_TutorialTasks[m_TaskNumber].nextEvent.Count; task++)
        {
            m_TutorialTasks[m_TaskNumber].nextEvent[task].Invoke();
        }
    }

    void CheckTaskAction(string _actionLog)
    {
        // Exact string match with the current task's taskLog; any other log is ignored and the
        // task stays. A taskLog of "PondFlash" advances only on "PondFlash".
        if (m_TutorialTasks[m_TaskNumber].taskLog != _actionLog)
        {
            return;
        }

        Debug.Log(_actionLog + "を確認 次のタスクへ進みます");
        NextTask();
    }

    /// <summary>
    /// チュートリアルの次のタスクへ移行
    /// </summary>
    public void NextTask()
    {
        // Calls before the start delay has passed are dropped, so neither clicks nor action logs
        // can advance the tutorial early.
        if (!m_IsInit)
        {
            return;
        }

        // With 3 tasks, index 0 and 1 advance; at 2 the check 2 < 2 fails and only a log is
        // written.
        if (m_TaskNumber < m_TutorialTasks.Count - 1)
        {
            // The outgoing task's nextEvent runs before the index moves. The new task's taskEvent
            // runs last, after its message, position, objects and action hook are in place.
            PlayNextEvent();
            m_TaskNumber += 1;
            TutorialMessage.main.NextMessage();
            ChangeMessagePosition(m_TutorialTasks[m_TaskNumber].messagePosition);
            SetTaskObject();
            SetTaskAction();
            PlayTaskEvent();
        }
        else
        {
            Debug.Log("タスク終了");
        }

        return;
    }

    public void SaveTutorialFase(int _fase)
    {
        var saveFase = SingletonMonoBehaviour<PlayerCore>.Instance.GetTutorialFase();

        // Keeps the saved phase from going down: with 3 saved, a call with 2 returns, while a call
        // with 3 or more stores it.
        if (_fase < saveFase)
        {
            return;
        }
        SingletonMonoBehaviour<PlayerCore>.Instance.SetTutorialFase(_fase);
    }

    public void TutorialStopTime()
    {
        // Tutorial timing uses unscaled time and realtime waits, so messages and delays keep
        // running while time is stopped this way.
        Time.timeScale = 0f;
    }

    public void TutorialStartTime()
    {
        Time.timeScale = 1f;
    }
}
