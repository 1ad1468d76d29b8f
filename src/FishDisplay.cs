using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
/// <summary>
/// 魚を表示するクラス
/// シリアライズで保存したデータをもとに魚を表示する
/// </summary>
public class FishDisplay : MonoBehaviour
{
    //表示する魚のデータ
    public FishDataInfo m_data;
    //アニメーションを行うパーツクラス
    private List<IAnimation> m_animations;
    //魚の定位置
    private Vector3 m_defaultPosition;
    //開始時にデータをロードするか
    [Header("Startでdataを読むか")]
    public bool m_isStartDataLoad;
    //縦に動く速度
    [Header("縦に動く速度")]
    public float m_moveVerticalSpeed = 2;
    //縦に動く上限
    [Header("縦に動く上限")]
    public float m_upRange = 1.0f;
    
    private float m_positionZ;

    //配置された位置を定位置にする
    void Awake()
    {
        m_defaultPosition = transform.position;
    }

    //始まったときの処理
    void Start()
    {
        if (m_isStartDataLoad)
        {
            DataReceive();
        }        
    }

    //初期化処理
    private void Init()
    {
        //アニメーションを行うスクリプトを取得
        m_animations = GetComponentsInChildren<IAnimation>(true).ToList();
    }
    // Update is called once per frame
    void Update()
    {
        // Move overwrites position every frame, so change DefaultPosition rather than
        // transform.position.
        AnimeUpdate();
        Move();
    }

    /// <summary>
    /// アニメーションの実行
    /// </summary>
    private void AnimeUpdate()
    {
        // Nothing animates until DataReceive has run once.
        if (m_animations == null) return;

        foreach (var anim in m_animations)
        {
            anim.Animation();
        }
    }
    /// <summary>
    /// 上下に動かす
    /// </summary>
    /// <returns></returns>
    private IEnumerator UpDownMove()
    {
        while (true)
        {
            float delta_y = Mathf.Sin(Time.time * m_moveVerticalSpeed) * m_upRange;
            transform.position = m_defaultPosition + new Vector3(0, delta_y, 0);
            yield return null;
        }
    }
    /// <summary>
    /// 上下に動かす
    /// </summary>
    private void Move()
    {
        // Bobs around m_defaultPosition with a period of 2π / m_moveVerticalSpeed. Speed 2 and
        // range 1 move ±1 unit every 3.14 seconds.
        float delta_y = Mathf.Sin(Time.time * m_moveVerticalSpeed) * m_upRange;
        transform.position = m_defaultPosition + new Vector3(0, delta_y, m_positionZ);
    }

    /// <summary>
    /// dataに格納してあるデータをもとに魚を生成する
    /// データを変えない限り魚は変わらない
    /// </summary>
    public void DataReceive()
    {
        // Init runs before any receiver reads GetData.
        m_data.Init();
        IReceiver[] receivers = GetComponentsInChildren<IReceiver>(true);
        foreach (IReceiver receiver in receivers)
        {
            receiver.DataReceive(m_data.GetData());
        }
        // Animated parts are gathered after the receivers have run. Inactive parts are included, since
        // the manager loads data while the fish is still hidden.
        Init();
    }

    /// <summary>
    /// データを引数で受け取ることで魚を生成
    /// </summary>
    /// <param name="_data"></param>
    public void DataReceive(FishDataInfo _data)
    {
        m_data = _data;
        DataReceive();
    }
    /// <summary>
    /// 魚の見た目のオーダーレイヤーを変更する
    /// </summary>
    /// <param name="order"></param>
    public void OrderLayerChange(int order)
    {
        SpriteRenderer[] renderers = GetComponentsInChildren<SpriteRenderer>();
        foreach (SpriteRenderer renderer in renderers)
        {
            // Every child sprite gets the same order, so their earlier relative layering is lost.
            renderer.sortingOrder = order;
        }
    }
    /// <summary>
    /// 魚の定位置を変更する
    /// </summary>
    public Vector3 DefaultPosition
    {
        get
        {
            return m_defaultPosition;
        }
        set
        {
            m_defaultPosition = value;
        }
    }
}
