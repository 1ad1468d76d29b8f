/*
 * Drives the pond's water level and sends out the pond data. At setup it gathers every IReceiver
 * and IPullOutChange under itself and the listed canvases. It then hands the data out one receiver
 * per frame and raises IsDataSendFinish when done. Each frame the shown level eases toward a
 * clamped target, set by PullOutWater or by time, and is passed to every IPullOutChange. Once the
 * level passes 0.99, it asks the layer manager to reorder the full and empty water layers.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.Collections;
using static PondDataSetting;
using UnityEngine.Events;

public class PullOutWaterManager : MonoBehaviour
{
    //#フィールド
    public static PullOutWaterManager Instance;
    [SerializeField] PondDataInfo m_data;
    [SerializeField] float m_rateTime = 15.0f;
    [SerializeField][Header("時間で水を抜くか")] bool m_isTimeScaling;
    [SerializeField] List<GameObject> m_canvases;
    [SerializeField] bool m_isLoad;
    List<IPullOutChange> m_pullouts;
    bool m_needLayerChange = true;
    float m_rate;
    List<IReceiver> m_receivers;
    UILayerManager m_layerManager;
    bool m_isDataSendFinish;

    float m_nowpondamount;/// <summary>現在のシェーダー計算中の水の量</summary>
    float m_pondamount;/// <summary>シェーダーに向かわせる目標地点</summary>

    //#イベント処理メソッド
    void Awake()
    {
        //最初からこのプレハブで開始した場合
        if (m_isLoad)
        {
            // Init runs before the singleton check, so a duplicate still gathers its children
            // before it is destroyed.
            Init();
        }
        else
        {
            // Without loading, only the pull-out targets are collected.
            PullInit();
        }

        //シーンにマネージャーが存在しているか
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    private void OnDestroy()
    {
        // A duplicate destroying itself leaves the live manager's Instance alone.
        if (Instance == this)
        {
            Instance = null;
        }
    }

    private void Start()
    {
        StartSendData();
    }

    public void Init()
    {
        m_isDataSendFinish = false;
        m_data.Init();
        m_receivers = GetComponentsInChildren<IReceiver>().ToList();
        m_pullouts = GetComponentsInChildren<IPullOutChange>().ToList();

        foreach (var ary in m_canvases)
        {
            var r = ary.GetComponentsInChildren<IReceiver>().ToList();
            var p = ary.GetComponentsInChildren<IPullOutChange>().ToList();

            if (p != null)
            {
                // Union drops components already found under this object.
                m_pullouts = m_pullouts.Union(p).ToList();
            }

            if (r != null)
            {
                m_receivers = m_receivers.Union(r).ToList();
            }
        }

        // A copy of the serialized list, so a second Init does not append this object again.
        var cans = new List<GameObject>(m_canvases);
        cans.Add(gameObject);

        // The layer manager covers the listed canvases and this object.
        m_layerManager = new UILayerManager(cans);
        m_layerManager.Init();
    }

    void Update()
    {
        if (m_isTimeScaling)
        {
            TimePullOut();
        }
        EmptyLayerChange();
        SmoothScaling();
    }

    void SmoothScaling()
    {
        // Moves 10% of the remaining gap each frame, so the easing depends on frame rate; going
        // from 0 toward 1, the level reads 0.1, 0.19, then 0.271.
        m_nowpondamount = Mathf.Lerp(m_nowpondamount, m_pondamount, 0.1f);

        foreach (var p in m_pullouts)
        {
            p.PullOutChange(m_nowpondamount);
        }
    }

    /// <summary>
    /// 外部(ボックス)からデータを参照して作成した場合
    /// </summary>
    /// <param name="_pdi"></param>
    public void PondInitSet(PondDataInfo _pdi)
    {
        m_data = _pdi;
        m_data.Init();
        Init();
        StartSendData();
    }

    void SendData()
    {
        foreach (var r in m_receivers)
        {
            r.DataReceive(m_data.GetData());
        }
    }

    public void StartSendData()
    {
        StartCoroutine(SendDataPartision());
    }

    IEnumerator SendDataPartision()
    {
        for(int i = 0;i < m_receivers.Count;i ++)
        {
            m_receivers[i].DataReceive(m_data.GetData());
            // Handing out one receiver per frame spreads the setup work; FishSpawnerRect waits on
            // IsDataSendFinish before its own setup.
            yield return new WaitForEndOfFrame();
        }

        m_isDataSendFinish = true;
    }

    public void Change(PondDataInfo _data)
    {
        m_data = _data;
        // Sends to all receivers in the same frame and leaves IsDataSendFinish as it is.
        SendData();
    }

    /// <summary>
    /// キャンバスもあるため
    /// </summary>
    void PullInit()
    {
        m_pullouts = GetComponentsInChildren<IPullOutChange>().ToList();
    }

    void TimePullOut()
    {
        // With the default 15 seconds, the rate reaches 1 after 15 seconds; it keeps rising after
        // that, but PullOutWater clamps it.
        m_rate += Time.deltaTime / m_rateTime;
        PullOutWater(m_rate);
    }

    /// <summary>
    /// 特定の値から抜きたいときはここから
    /// </summary>
    public void PullOutWater(float _rate)
    {
        _rate = Mathf.Max(0.0f, Mathf.Min(1.0f, _rate));

        m_pondamount = _rate;

        // From a level of 0 the value jumps straight to the target; for example, PullOutWater(0.4)
        // sets the level to 0.4 at once instead of easing.
        if(m_nowpondamount <= 0.0f)
        {
            m_nowpondamount = m_pondamount;
        }
    }

    public UILayerManager LayerManager() => m_layerManager;

    public float GetNowPondAmount() => m_nowpondamount;

    public bool IsDataSendFinish => m_isDataSendFinish;

    public void EmptyLayerChange()
    {
        // The flag limits this to at most once per manager.
        if(m_nowpondamount > 0.99f && m_needLayerChange)
        {
            m_layerManager.ChangeOrderFront(LayerType.FullWater, LayerType.EmptyWater);
            m_needLayerChange = false;
        }
    }
}
