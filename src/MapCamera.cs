using UnityEngine;

/// <summary>
/// マップカメラ
/// </summary>
public class MapCamera : MonoBehaviour
{
    /// <summary>
    /// シングルトン化
    /// </summary>
    public static MapCamera main;

    private static float SCROLL_END_LEFT = -7f;			// スクロール左限界
    private static float SCROLL_END_RIGHT = 7f;			// スクロール右限界
    private static float SCROLL_DISTANCE_CORRECTION = 1f;						// スクロール距離補正値

    /// <summary>
    /// スクロール開始フラグ
    /// </summary>
    private bool scrollStartFlg;

    /// <summary>
    /// タッチ位置に存在するオブジェクトのCollider
    /// </summary>
    private Collider2D collide2dObj;

    private Vector2 scrollStartPos = new Vector2();					// スクロール開始タッチ位置
    private Vector2 touchPosition = new Vector2();						// タッチ位置

    /// <summary>
    /// スムーズに移行する時間
    /// </summary>
    [SerializeField]
    private float m_SmoothStepSpeed;

    /// <summary>
    /// カメラを移動する位置ターゲット
    /// </summary>
    private Vector2 m_TargetPos;

    /// <summary>
    /// 待ち時間
    /// </summary>
    private float m_WaitTime;

    /// <summary>
    /// カメラのズームの数
    /// </summary>
    private float m_CamSize;

    /// <summary>
    /// 位置の補間カウント
    /// </summary>
    private float m_LerpCount;

    /// <summary>
    /// カメラサイズの補間カウント
    /// </summary>
    private float m_LerpCount2;

    /// <summary>
    /// ロック中のターゲットオブジェクト
    /// </summary>
    [SerializeField]
    private RectTransform m_TargetPosition;

    /// <summary>
    /// マップの池に対して
    /// </summary>
    [SerializeField]
    private MapPond m_Mapond;

    /// <summary>
    /// 開始時のカメラサイズ
    /// </summary>
    private float m_MoveStartCameraSize;

    /// <summary>
    /// 初期位置
    /// </summary>
    private Vector3 m_MoveStartPosition;

    /// <summary>
    /// Y軸を調整する
    /// </summary>
    private float m_AddYPosition;

    // Use this for initialization
    void Awake ()
    {
        // The starting position and size are captured here so that early updates interpolate from
        // the actual camera state.
        main = this;
        m_MoveStartPosition = this.transform.position;
        m_MoveStartCameraSize = Camera.main.orthographicSize;
    }

    void Start ()
    {
        Init();
    }

    // Update is called once per frame
    void Update ()
    {
        SetMoveMap();
    }

    /// <summary>
    /// 初期化
    /// </summary>
    private void Init ()
    {
        m_TargetPos =new Vector2(0, 0);
        // The default target is the overview at size 20 on the origin.
        m_CamSize = 20;
    }

    /// <summary>
    /// 動かす対象を決める
    /// </summary>
    /// <param name="_pos"></param>
    /// <param name="_cSwitch"></param>
    public void SetTarget(Vector2 _pos, int _cSwitch, int _targetNum = 0)
    {
        var _m_isPusSet = false;

        switch (_cSwitch)
        {
            // Mode 0 is the pond close-up at size 3, mode 1 a medium view at size 6, and mode 2
            // the overview, with the marker moved off screen to y = -5000.
            case 0:
                m_TargetPosition.anchoredPosition = _pos;
                m_AddYPosition = 0.5f;
                m_CamSize = 3;

                SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("2Map_MapScaleing");
                m_Mapond.SetPondInfomation();
                _m_isPusSet = true;
                break;
            case 1:
                m_TargetPosition.anchoredPosition = _pos;
                m_AddYPosition = -1.5f;
                m_CamSize = 6;
                break;
            case 2:
                m_TargetPosition.anchoredPosition = new Vector2(0, -5000);
                m_AddYPosition = 0;
                m_CamSize = 20;
                break;
        }

        m_Mapond.SwitchMapPin(false);

        // Each new target restarts the interpolation from the current camera state.
        m_MoveStartPosition = this.transform.position;
        m_MoveStartCameraSize = Camera.main.orthographicSize;
        m_WaitTime = 0;
        m_LerpCount = 0;
        m_LerpCount2 = 0;

        m_Mapond.m_PondNumber = _targetNum;

        // UI units are converted to world units at 2.5 per 100, so x = 200 gives 5.
        Vector2 _p = new Vector2(_pos.x / 100 * 2.5f, _pos.y / 100 * 2.5f);
        if(_m_isPusSet)
        {
            // In the pond close-up x is shifted by 155 and y is scaled by 2.25. For example, x =
            // 355 gives 5.
            _p = new Vector2((_pos.x-155) / 100 * 2.5f, _pos.y / 100 * 2.25f);
        }

        m_TargetPos = _p;
    }

    /// <summary>
    /// 動かす対象の値を現すカウント計測（ヌメット処理）
    /// </summary>
    private void SetMoveMap()
    {
        if (m_LerpCount < 1)
        {
            // Position completes in 0.5 seconds and size in 1 second, since the second counter
            // gains only deltaTime.
            m_LerpCount += Time.deltaTime*2;
        }
        else
        {
            m_LerpCount = 1;
        }

        if (m_LerpCount2 < 1)
        {
            m_LerpCount2 += Time.deltaTime;
        }
        else
        {
            m_LerpCount2 = 1;
        }

        // Map pins come back only after both counters finish at the close-up size of 3.
        if (m_LerpCount2 >= 1 && m_LerpCount >= 1 && m_CamSize == 3)
        {
            m_Mapond.SwitchMapPin(true);
        }

        TargetMove(m_TargetPos);
    }

    /// <summary>
    /// 対象に移動する処理(ヌメット処理があるのでここで終了地点を獲得する)
    /// </summary>
    /// <param name="_pos"></param>
    private void TargetMove(Vector2 _pos)
    {

        Camera.main.orthographicSize = Mathf.SmoothStep(m_MoveStartCameraSize, m_CamSize, m_LerpCount2);
        // The camera keeps z at -10 and adds the mode's y offset to the target.
        this.transform.position = Vector3.Lerp(m_MoveStartPosition, new Vector3(_pos.x, _pos.y + m_AddYPosition, -10),m_LerpCount);
    }

    /// <summary>
    /// 任意のズーム
    /// </summary>
    /// <param name="_zoom"></param>
    public void Zoom (int _zoom)
    {
        // Manual zoom is clamped to sizes from 3 to 10 and becomes the size the next Update
        // interpolates to.
        Camera.main.orthographicSize = Camera.main.orthographicSize + _zoom;

        if (Camera.main.orthographicSize > 10)
        {
            Camera.main.orthographicSize = 10;
        }

        if (Camera.main.orthographicSize < 3 )
        {
            Camera.main.orthographicSize = 3;
        }
        m_CamSize = Camera.main.orthographicSize;
    }

    /// <summary>
    /// デバッグ用
    /// </summary>
    public void DebugPondScene()
    {
        SingletonMonoBehaviour<SceneCore>.Instance.DebugChangeScene("DebugPondViewTest");
    }
}
