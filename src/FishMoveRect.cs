/*
 * Moves a UI fish in a straight line each frame at its current speed, and handles fading, escape
 * and respawn. Enabling it starts a grow-and-fade-in cycle that marks the fish finished when it
 * ends. A tap starts an escape away from the tap point that eases from a boost back to the
 * previous speed. Screen flags and the finished flag decide CanRepop, and TapToReset stops any
 * escape, clears flags and hands the fish back to the spawner.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class FishMoveRect : MonoBehaviour
{
    #region//魚の移動処理
    public float m_speed;
    private bool m_isIntoScreen;
    private Vector2 m_direction;
    private bool m_once;

    /// <summary>
    /// Multiplier of the base speed when an escape starts; with 2 the fish first moves at twice
    /// m_defaultSpeedNormal.
    /// </summary>
    public float m_escapeSpeedMagnification = 2;
    public float m_escapeTime = 0.5f;
    private float m_defaultSpeed;
    private bool m_escapeEnd;

    private IEnumerator m_escapeCoroutine;

    private RectTransform m_rect;
    /// <summary>
    /// Inspector speed captured in Awake; ChangeSpeed always scales this value, so speed changes
    /// never compound.
    /// </summary>
    private float m_defaultSpeedNormal;

    //先頭の位置
    public RectTransform m_headTransform;
    //尻尾の位置
    public RectTransform m_tailTransform;
    //魚の透明度を求めるためにイメージを取得
    private Image m_image;
    //尻尾もイメージを取得
    public Image m_tail;
    //魚の透明度　色を変えたい場合はこれを弄る
    [HideInInspector]
    public float m_alpha;

    private Coroutine m_Alpha;

    private Coroutine m_down;
    private ScaleChangeInPars m_scaleChanger;

    private Vector2 m_defaultScale;

    private Animator m_anim;

    private bool m_isFinishAlpha;

    private void Awake()
    {
        m_rect = GetComponent<RectTransform>();
        m_defaultSpeedNormal = m_speed;
        m_image = GetComponent<Image>();
        m_anim = GetComponent<Animator>();
    }
    private void Update()
    {
        LineMove();
    }

    private void LineMove()
    {
        // Direction is normalized, so its length does not change speed; a zero direction gives no
        // movement.
        Vector2 a = (m_direction.normalized) * m_speed * Time.deltaTime;
        m_rect.Translate(a, Space.World);
    }

    /// <summary>
    /// Turns the rect so its up axis points along m_direction; target minus position is just the
    /// direction.
    /// </summary>
    private void Rotate()
    {
        var target = m_rect.position + (Vector3)m_direction;
        var dir = target - m_rect.position;

        m_rect.rotation = Quaternion.FromToRotation(Vector3.up, dir);
    }

    /// <summary>
    /// ゲームシーンに戻った際にリセットする
    /// </summary>
    public void TapToReset()
    {
        EscapeStop();
        Init();
        // Init runs before Repop so the spawner gets a fish with cleared screen flags; the
        // finished flag is cleared only in OnEnable.
        FishSpawnerRect.Instance.Repop(this);
    }

    /// <summary>
    /// 再生成処理時、前の実行で変わったフィールドの情報を戻している
    /// ここを各自の再生成時の初期化処理として使う
    /// </summary>
    public void Init()
    {
        m_isIntoScreen = false;
        m_once = false;

        m_escapeEnd = false;
    }

    /// <summary>
    /// フェードイン処理
    /// </summary>
    public IEnumerator Alpha()
    {
        Color c = m_image.color;
        //透明に
        c.a = 0;
        m_image.color = c;
        float t = 0;
        //魚の透明度が変わる
        while (true)
        {
            // With t growing by deltaTime / 5, sine returns to 0 at t = 0.5, after 2.5 seconds, so
            // alpha peaks at m_alpha / 3 at 1.25 seconds and falls back before the loop ends.
            t += Time.deltaTime / 5;
            c.a = (Mathf.Sin(2 * Mathf.PI * t) * m_alpha) / 3;
            m_image.color = c;
            if (Mathf.Sin(2 * Mathf.PI * t) <= 0)
            {
                m_isFinishAlpha = true;
                yield break;
            }
            yield return null;
        }
    }
    public IEnumerator ScaleLerp()
    {
        float t = 0;
        var max = new Vector3(0.2f, 0.2f, 1);
        Color c = m_image.color;
        float defAlpha = c.a;
        while (true)
        {
            // Here t grows by deltaTime / 10: scale peaks at 0.2 and alpha at m_alpha / 3 after
            // 2.5 seconds, then both shrink until sine reaches 0 at 5 seconds and the fish is
            // marked finished.
            Vector3 scale = Vector3.Lerp(Vector3.zero, max, Mathf.Sin(2 * Mathf.PI * t));
            transform.localScale = scale;
 
            c.a = (Mathf.Sin(2 * Mathf.PI * t) * m_alpha) / 3;
            m_image.color = c;
            t += Time.deltaTime / 10;
            if (Mathf.Sin(2 * Mathf.PI * t) <= 0)
            {
                m_isFinishAlpha = true;
                yield break;
            }
            yield return null;
        }
    }
    public IEnumerator AlphaDawn()
    {
        Color c = m_image.color;

        float t = 0;
        float defAlpha = c.a;
        while (true)
        {
            t += Time.deltaTime;
            // Fades linearly from the current alpha to 0 over one second; Lerp clamps t, so the
            // last frame sets exactly 0.
            c.a = Mathf.Lerp(defAlpha, 0, t);
            m_image.color = c;
            if (t >= 1)
            {
                yield break;
            }
            yield return null;
        }
    }
    public void StartAlpha()
    {
        StartCoroutine(AlphaDawn());
    }

    //スケールは初期化されない　アクティブになったらなるべくループで処理し
    //徐々に大きくしたかった
    private void OnEnable()
    {
        // Each enable clears the finished flag and restarts the scale cycle, keeping its handle in
        // m_Alpha.
        m_isFinishAlpha = false;
        m_Alpha = StartCoroutine(ScaleLerp());
    }

    private void ScaleInPars()
    {
        // Needs ChangeScale and SetScaleChanger first; multiplies the base scale by the rate the
        // changer gives for the current Y.
        transform.localScale = m_defaultScale * m_scaleChanger.ScaleRate(transform.position.y);
    }

    /// <summary>
    /// タップした際に魚が反応する処理
    /// </summary>
    /// <param name="_tapPosition">タップした位置</param>
    public void TapReaction(Vector3 _tapPosition)
    {
        if (m_escapeCoroutine != null)
        {
            // Only the escape is stopped; a running fade or scale coroutine goes on.
            StopCoroutine(m_escapeCoroutine);
            // Restoring the saved speed first makes FishEscape save the pre-escape speed again,
            // not a boosted one.
            ChangeSpeed(m_defaultSpeed);
            m_escapeCoroutine = null;
        }

        m_escapeCoroutine = FishEscape(_tapPosition, m_escapeSpeedMagnification, m_escapeTime);
        StartCoroutine(m_escapeCoroutine);
    }

    private IEnumerator FishEscape(Vector3 _targetPosition, float _speedMaginfication, float _escapeTime)
    {
        //タップした位置をもとに逃げていく方向を決める
        Vector2 dir = transform.position - _targetPosition;
        // Setting Direction also rotates the fish; the new heading stays after the escape ends.
        Direction = dir;
        //通常の速度を基準速度への倍率で保存しておく(ChangeSpeedに渡すため)
        m_defaultSpeed = m_speed / m_defaultSpeedNormal;
        float timer = 0;
        while (true)
        {
            // Example: boost 2, saved multiplier 1, escape time 0.5: at 0.25 seconds the
            // multiplier is 1.5.
            ChangeSpeed(Mathf.Lerp(_speedMaginfication, m_defaultSpeed, timer / _escapeTime));
            timer += Time.deltaTime;

            if (timer >= _escapeTime)
            {
                ChangeSpeed(m_defaultSpeed);
                m_escapeCoroutine = null;
                yield break;
            }

            if(m_escapeEnd)
            {
                ChangeSpeed(m_defaultSpeed);
                m_escapeEnd = false;
                m_escapeCoroutine = null;
                yield break;
            }
            yield return null;
        }
    }

    //タップリセットの処理で実行する
    public void EscapeStop()
    {
        //無理やりループを抜ける
        m_escapeEnd = true;
        // Init clears the flag right after this, so a running escape is stopped here too.
        if (m_escapeCoroutine != null)
        {
            StopCoroutine(m_escapeCoroutine);
            m_escapeCoroutine = null;
        }
        //通常の速度に戻し
        ChangeSpeed(m_defaultSpeed);
    }

    /// <summary>
    /// 再設定時に魚のスケールを変える処理
    /// </summary>
    /// <param name="_scale">変更スケール</param>
    public void ChangeScale(Vector2 _scale)
    {
        // Stores the base scale that ScaleInPars multiplies.
        m_defaultScale = _scale;
        transform.localScale = _scale;
    }

    /// <summary>
    /// 移動の速さを変更する 再設定時に呼び出す
    /// </summary>
    /// <param name="_speed">変更速度</param>
    public void ChangeSpeed(float _speed)
    {
        // The argument is a multiplier of the Awake-time speed: with a base of 100, ChangeSpeed(2)
        // sets 200.
        m_speed = m_defaultSpeedNormal * _speed;
    }

    public void SetScaleChanger(ScaleChangeInPars _scalechanger)
    {
        m_scaleChanger = _scalechanger;
    }

    /// <summary>
    /// 画面内に入った際の処理
    /// </summary>
    public void InScreen()
    {
        m_isIntoScreen = true;
        // m_once records that the fish has entered at least once; OutScreen leaves it set.
        m_once = true;
    }
    /// <summary>
    /// 画面外に出た際の処理
    /// </summary>
    public void OutScreen()
    {
        m_isIntoScreen = false;
    }
    public bool IntoScreen
    {
        get { return m_isIntoScreen; }
    }
    public bool CanRepop
    {
        get
        {
            // && binds tighter than ||: repop is allowed once the fish has entered and left the
            // screen, or when its fade cycle finished even on screen.
            return !m_isIntoScreen && m_once || m_isFinishAlpha;
        }
    }
    public Vector2 Direction
    {
        get
        {
            return m_direction;
        }
        set
        {
            m_direction = value;
            Rotate();
        }
    }
    #endregion

    public void AnimationSpeed(float _speed)
    {
        m_anim.SetFloat("AnimationSpeed", _speed);
    }
}
