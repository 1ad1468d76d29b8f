/*
 * Scoop net driven through IFrickAction. While the button is held, it follows the cursor one unit
 * below it or, with the action switch on, a position mapped from the virtual controller. Action
 * starts a single coroutine that flips through m_TamoSprites, then raises the net 1.5 units. It
 * turns on the trigger for 0.1 s so OnTriggerStay2D can collect fish through IsCatchFish, then
 * waits 0.25 s. With no catch it calls back at once; otherwise it drags the net to y -6 while
 * filling the WaitingEffect gauge, calls back, and releases the fish. m_SECounter throttles the
 * "fishget1" sound: after each play, five Update frames must pass before it can play again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;

public class ActionTamo : MonoBehaviour,IFrickAction
{//出現させるもの
    //ターゲット
    [SerializeField]
    private GameObject m_TargetObject;
    //すくう中心点
    [SerializeField]
    private GameObject m_CatchPoint;
    //コルーチン実行格納
    private Coroutine m_PlayCoroutine;
    //攻撃力
    private int m_Power = 1;
    //スプライト
    private SpriteRenderer m_SpriteRenderer;
    //コライダー
    private BoxCollider2D m_Colider2D;
    //アニメーションスプライト
    [SerializeField]
    private List<Sprite> m_TamoSprites;
    //捕えた魚たち
    private List<FishMove> m_FishMoveList = new List<FishMove>();
    //時間
    private int m_SECounter;
    //デフォルトスプライト
    private Sprite m_DefaultSprite;
    //振るタイミングスプライト
    [SerializeField]
    private Sprite m_SwingSprite;

    /// <summary>
    /// Parks the net off screen at y -10; in virtual mode it instead sits at the origin, half
    /// transparent, on sorting order 10.
    /// </summary>
    public void Initialize()
    {
        m_Colider2D.enabled = false;
        transform.position = new Vector3(0, -10, 0);

        if (ActionControll.main.GetActionPlaySwitch())
        {
            transform.position = new Vector3(0, 0, 0);
            m_SpriteRenderer.sortingOrder = 10;
            m_SpriteRenderer.color = new Color(m_SpriteRenderer.color.r, m_SpriteRenderer.color.g, m_SpriteRenderer.color.b, 0.5f);
            m_Colider2D.enabled = false;
        }
    }
    /// <summary>
    /// Called every held frame by ActionControll; the collider stays off here, so this net catches
    /// only during the scoop.
    /// </summary>
    public void MouseButtonAction()
    {
        //マウスの座標にたも網を移動
        if (!ActionControll.main.GetActionPlaySwitch())
        {
            m_SpriteRenderer.sortingOrder = 13;
            m_Colider2D.enabled = false;//コライダーをオフ
            m_TargetObject.SetActive(true);

            transform.rotation = Quaternion.identity;

            if(m_FishMoveList.Count>0)
            {
                if (CanOneShotSe())
                {
                    SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("fishget1");
                    m_SECounter = 5;
                }
            }

            Vector3 t_MousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            // The net is drawn one unit below the cursor.
            Vector3 t_targetWorldMousePos = new Vector3(t_MousePos.x, t_MousePos.y - 1f, 0f);
            //targetの位置をマウスの座標にする
            transform.position = t_targetWorldMousePos;

            return;//リターン
        }
        else//実行フラグがオンならば
        {
            m_TargetObject.SetActive(true);

            m_SpriteRenderer.sortingOrder = 13;
            m_Colider2D.enabled = false;//コライダーをオフ

            m_SpriteRenderer.color = new Color(m_SpriteRenderer.color.r, m_SpriteRenderer.color.g, m_SpriteRenderer.color.b, 1.0f);
            if (m_FishMoveList.Count > 0)
            {
                if (CanOneShotSe())
                {
                    SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("fishget1");
                    m_SECounter = 5;
                }
            }

            // The touch components are used by magnitude in each sign branch; Lerp clamps t to
            // 0..1, so x stays within ±2.5 and y within ±3. For example, x 0.4 gives Lerp(0, 2.5,
            // 0.4) = 1.0.
            float t_x = 0.0f, t_y = 0.0f;
            if (ActionControll.main.m_Control.GetTouchPosition.x > 0)
            {
                t_x = Mathf.Lerp(0, 2.5f, Mathf.Abs(ActionControll.main.m_Control.GetTouchPosition.x));
            }
            if (ActionControll.main.m_Control.GetTouchPosition.x < 0)
            {
                t_x = Mathf.Lerp(0, -2.5f, Mathf.Abs(ActionControll.main.m_Control.GetTouchPosition.x));
            }
            if (ActionControll.main.m_Control.GetTouchPosition.y < 0)
            {
                t_y = Mathf.Lerp(0, -3f, Mathf.Abs(ActionControll.main.m_Control.GetTouchPosition.y));
            }
            if (ActionControll.main.m_Control.GetTouchPosition.y > 0)
            {
                t_y = Mathf.Lerp(0, 3, Mathf.Abs(ActionControll.main.m_Control.GetTouchPosition.y));
            }
            transform.position = new Vector3(t_x, t_y, 0);

            return;//リターン
        }
    }
    /// <summary>
    /// The scoop is started by Action alone, so a release needs no work here.
    /// </summary>
    public void MouseButtonUpAction()
    {
    }

    public void Action(UnityAction _action)
    {
        // A second call during a scoop is ignored; both exits of the coroutine reset this handle.
        if (m_PlayCoroutine != null)
        {
            return;
        }
        m_PlayCoroutine = StartCoroutine(ActionCoroutine(_action));
    }

    private void Awake()
    {
        m_SpriteRenderer = GetComponent<SpriteRenderer>();
        m_Colider2D = GetComponent<BoxCollider2D>();
        m_Colider2D.enabled = false;
        // Kept so both endings of the coroutine can restore the idle sprite.
        m_DefaultSprite = m_SpriteRenderer.sprite;
    }
    private void Update()
    {
        UpdateSeCounter();
    }
    /// <summary>
    /// Counts down once per frame and stops at zero, so CanOneShotSe turns true again five frames
    /// after the counter is set to 5.
    /// </summary>
    private void UpdateSeCounter()
    {
        if (CanOneShotSe())
        {
            return;
        }
        m_SECounter--;
    }
    private bool CanOneShotSe()
    {
        return m_SECounter <= 0;
    }

    public void SetPower(int _power)
    {
        m_Power = _power;
    }

    //独自アクションコルーチン
    private IEnumerator ActionCoroutine(UnityAction _action)
    {
        m_SpriteRenderer.sortingOrder = 13;
        m_TargetObject.SetActive(false);

        transform.rotation = Quaternion.Euler(0, 0, 0);

        float t_Timer = 0;
        // Advances at most one sprite per frame, however large deltaTime is.
        float t_Time = 0.015f;

        //初期の座標
        Vector3 t_InitPos = transform.position;

        //目標の座標
        Vector3 t_TargetPos = transform.position + new Vector3(0, 1.5f, 0);

        int t_SpriteCount = 0;

        // Starts from index 1 and stops after showing the last sprite; for example, with 4 sprites
        // it shows indexes 1, 2 and 3. With fewer than 2 sprites the loop is skipped.
        while (t_SpriteCount <= m_TamoSprites.Count -2)
        {
            t_Timer += Time.deltaTime;
            
            if(t_Timer > t_Time)
            {
                t_Timer = 0;
                t_SpriteCount++;
                m_SpriteRenderer.sprite = m_TamoSprites[t_SpriteCount];
            }
            yield return null;
        }

        // Catching happens only in this 0.1 s window, through OnTriggerStay2D at the raised
        // position.
        m_Colider2D.enabled = true;
        transform.position = t_TargetPos;
        yield return new WaitForSeconds(0.1f);
        m_SpriteRenderer.sortingOrder = 13;
        m_Colider2D.enabled = false;
        WaitingEffect.main.WaitGaugeSetActive(true);
        WaitingEffect.main.UpdateGauge(0,1);
        t_Timer = 0;
        t_Time = 0.25f;
        // A 0.25 s wait in which any catch plays the sound and is reported to ActionLogCore.
        while (t_Timer < t_Time)
        {
            t_Timer += Time.deltaTime;
            if (m_FishMoveList.Count > 0)
            {
                if (CanOneShotSe())
                {
                    SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("fishget1");
                    SingletonMonoBehaviour<ActionLogCore>.Instance.LatestAction("FrickTamoFishGet");
                    m_SECounter = 5;
                }
            }
            yield return null;
        }

        // With nothing caught, the callback runs at once and the handle is cleared so the next
        // Action can start.
        if (m_FishMoveList.Count <= 0)
        {
            _action();
            m_FishMoveList.Clear();
            m_SpriteRenderer.sprite = m_DefaultSprite;
            m_PlayCoroutine = null;
            WaitingEffect.main.WaitGaugeSetActive(false);
            yield break;
        }

        t_Timer = 0;
        t_Time = 0.5f;

        //初期の座標
        t_InitPos = transform.position;

        //目標の座標
        t_TargetPos = new Vector3(0, -6, 0);

        while (t_Timer<t_Time)
        {
            // The pull-down speeds up with the power magnification; at magnification 2 time runs 3
            // times faster, so the 0.5 s drag takes about 0.17 s. Lerp clamps, so overshoot stops
            // at the target.
            t_Timer += Time.deltaTime * (GetEffectContent.main.GetPowerMagnification() * 1.5f);
            transform.position = Vector3.Lerp(t_InitPos, t_TargetPos, t_Timer / t_Time);
            WaitingEffect.main.UpdateGauge(t_Timer,t_Time);
            if (m_FishMoveList.Count > 0)
            {
                if (CanOneShotSe())
                {
                    SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("fishget1");
                    m_SECounter = 5;
                }
            }
            yield return null;
        }
        transform.position = t_TargetPos;
        WaitingEffect.main.WaitGaugeSetActive(false);
        // The callback runs before the fish are released; ActionEnd then calls Initialize, which
        // moves the net again.
        _action.Invoke();

        foreach(var fish in m_FishMoveList)
        {
            fish.ChangeOrder(false);
            fish.TapToReset();
        }

        m_FishMoveList.Clear();
        m_SpriteRenderer.sprite = m_DefaultSprite;
        m_PlayCoroutine = null;
    }

    //攻撃力を倍率化
    private int GetPower()
    {
        // Scales m_Power by the shared magnification and rounds; for example, 3 × 1.2 = 3.6 gives
        // 4.
        return Mathf.RoundToInt(m_Power * GetEffectContent.main.GetPowerMagnification());
    }

    /// <summary>
    /// Runs on every physics step of contact, so each fish is tried repeatedly while the collider
    /// is on and is added whenever IsCatchFish returns true.
    /// </summary>
    private void OnTriggerStay2D(Collider2D _c)
    {
        if (_c.gameObject.GetComponent<FishMove>())
        {
            FishMove t_FishMove = _c.GetComponent<FishMove>();
            if (t_FishMove.GetCatchStutas())//サーチ中なら
            {
                return;
            }
            if (t_FishMove.IsCatchFish(m_CatchPoint, GetPower()))
            {
                m_FishMoveList.Add(t_FishMove);
            }
        }
    }
    private void OnTriggerExit2D(Collider2D _c)
    {
        if(_c.gameObject.GetComponent<FishMove>())
        {
            FishMove t_FishMove = _c.GetComponent<FishMove>();
            t_FishMove.OutObjectFish();
        }
    }

}
