/*
 * Runs a dragnet catch action. While held, the net eases toward a point above the pointer. Action
 * starts one coroutine that pulls the net from y = 4 to y = -4 with its polygon trigger on, so
 * OnTriggerStay2D collects fish. Pointer or touch movement, read in Update, raises m_PullInPower,
 * which speeds the pull. Near the bottom the coroutine blends the ZibikiAnimation segments and
 * shakes caught fish. Then the callback runs, the fish are reset, and the list is cleared.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActionZibikiami : MonoBehaviour,IFrickAction
{
    [SerializeField]
    private  GameObject m_CatchPoint;

    [SerializeField]
    private GameObject m_TargetObject;

    [SerializeField]
    private GameObject m_ZibikiObject;

    [SerializeField]
    private PolygonCollider2D m_Polygon;

    [SerializeField]
    private ZibikiAnimation m_ZibikiAnim;

    private Coroutine m_PlayCoroutine;
    List<FishMove> m_FishMoveList = new List<FishMove>();

    private int m_Power = 3;//パワー    
    private Vector3 m_InitSize;

    private int m_SECounter;
    /// <summary>
    /// Multiplier on pull speed, set to 0.75 at each cast; PullOutPower raises it and the coroutine
    /// decays it back toward 0.75.
    /// </summary>
    private float m_PullInPower;
    /// <summary>
    /// Pointer position from the previous frame, used to measure movement.
    /// </summary>
    private Vector2 m_BeforeTouchPoisiton;

    /// <summary>
    /// Parks the net at y = -10 with its rest scale and hides the dragnet and its trigger.
    /// </summary>
    public void Initialize()
    {
        transform.localScale = m_InitSize;
        transform.position = new Vector3(0, -10, 0);
        m_ZibikiObject.SetActive(false);
        m_Polygon.enabled = false;
    }


    public void MouseButtonAction()
    {
        m_TargetObject.SetActive(true);
        m_Polygon.enabled = false;
        transform.rotation = Quaternion.identity;

        // Fish-get sound with a 5-frame cooldown.
        if (m_FishMoveList.Count > 0 && CanOneShotSe())
        {
            SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("fishget1");
            m_SECounter = 5;
        }

        Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        mousePos = new Vector3(mousePos.x, mousePos.y + 1, 0);

        // Covers half the remaining gap each frame.
        transform.position = Vector3.Lerp(transform.position, mousePos, 0.5f);
     
    }

    public void MouseButtonUpAction()
    {

    }


    public void Action(UnityEngine.Events.UnityAction _action)
    {
        if (m_PlayCoroutine != null) { return; }

        m_PlayCoroutine = StartCoroutine(ActionCoroutine(_action));
    }



    private void Awake()
    {
        m_InitSize = transform.localScale;
    }

    private void Update()
    {
        UpdateSeCounter();
        PullOutPower();
    }

    /// <summary>引き抜きパワー操作</summary>
    private void PullOutPower()
    {
        // Adds each frame's pointer travel, capped at 0.5, until power reaches 1. From 0.8, a 0.3
        // move gives 1.1, and further moves are ignored until decay brings it back under 1, so
        // power stays below 1.5. This runs every frame, even between casts.
        if (!ActionControll.main.GetActionPlaySwitch())
        {
            if (m_PullInPower >= 1f) { return; }

            //マウス座標
            Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            //Vector2型に変換
            Vector2 latestWorldPosition = new Vector2(mousePos.x, mousePos.y);

            //１フレーム前の座標との距離
            float distanceToLatestPosition = Vector2.Distance(latestWorldPosition, m_BeforeTouchPoisiton);
            if (distanceToLatestPosition > 0.5f) { distanceToLatestPosition = 0.5f; }
            m_PullInPower += distanceToLatestPosition;

            //座標更新
            m_BeforeTouchPoisiton = latestWorldPosition;
        }
        else
        {
            if (m_PullInPower >= 1f) { return; }

            // Same accumulation, using the control's touch position instead of the mouse.
            Vector2 latestWorldPosition = ActionControll.main.m_Control.GetTouchPosition;
            float distanceToLatestPosition = Vector2.Distance(latestWorldPosition, m_BeforeTouchPoisiton);

            if (distanceToLatestPosition > 0.5f) { distanceToLatestPosition = 0.5f; }
            m_PullInPower += distanceToLatestPosition;

            //座標更新
            m_BeforeTouchPoisiton = ActionControll.main.m_Control.GetTouchPosition;
        }
    }


    /// <summary>カウンター更新</summary>
    private void UpdateSeCounter()
    {
        if (CanOneShotSe()) { return; }

        m_SECounter--;
    }

    /// <summary>効果音再生出来るか</summary>
    private bool CanOneShotSe()
    {
        return m_SECounter <= 0;
    }




    /// <summary>パワー値設定</summary>
    public void SetPower(int _power)
    {
        m_Power = _power;
    }

    private IEnumerator ActionCoroutine(UnityEngine.Events.UnityAction _action)
    {
        m_TargetObject.SetActive(false);
        m_ZibikiObject.SetActive(true);
        m_Polygon.enabled = true;

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("ZibikiThrow");

        WaitingEffect.main.WaitGaugeSetActive(true);
        WaitingEffect.main.UpdateGauge(0f, 1f);

        float timer = 0;//タイマー
        float time = 1f;//タイム
        Vector3 init = transform.position;//初期座標
        Vector3 target = new Vector3(0, 5,0);//目的座標
        Vector3 initSize = this.transform.localScale;//初期ローカルスケール

        // Returns the segments to their rest pose before the pull.
        m_ZibikiAnim.Init();
        m_PullInPower = 0.75f;
        time = 4f;
        timer = 0;
        init = transform.position;//初期座標
        init = new Vector3(0, 4, 0);
        float lerpstart = -3.0f;
        target = new Vector3(0, -4, 0);//目的座標
       

        // Rate is magnification × 1.2 × power. At magnification 1 and power 0.75 that is 0.9 per
        // second, so the 4-unit pull takes about 4.4 s. At power 1.25 it is 1.5 per second.
        while (timer < time)
        {
            timer += (Time.deltaTime * (GetEffectContent.main.GetPowerMagnification() * 1.2f)) * m_PullInPower;

            WaitingEffect.main.UpdateGauge(timer, time);

            // Decays one unit per second; 1.25 falls to 0.75 in about 0.5 s and may end a frame's
            // delta below it.
            if(m_PullInPower > 0.75f) { m_PullInPower -= Time.deltaTime; }

            //座標計算
            transform.position = Vector3.Lerp(init, target, timer / time);

            // Sound cooldown here is 3 frames.
            if (m_FishMoveList.Count > 0 && CanOneShotSe())
            {
                SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("fishget1");
                m_SECounter = 3;
            }

            // Below y = -3 the segments blend by InverseLerp(-3, -4.1, y): y = -3.55 gives 0.5,
            // and y = -4 gives about 0.91.
            if(transform.position.y < lerpstart)
            {
                m_ZibikiAnim.UpdateLerp(Mathf.InverseLerp(lerpstart, target.y - 0.1f, transform.position.y));
                // Below y = -3.5 every caught fish is shaken with IsStick(3f) each frame.
                if(transform.position.y < lerpstart - 0.5f )
                {
                    foreach (FishMove f in m_FishMoveList) { f.IsStick(3f); }
                }
            }

            yield return null;
        }

        //目的座標指定
        transform.position = target;


        WaitingEffect.main.WaitGaugeSetActive(false);
        // The callback runs before the caught fish are reset and the list is cleared.
        _action.Invoke();

        foreach (FishMove f in m_FishMoveList) 
        { 
            f.ChangeOrder(false); 
            f.TapToReset();
        }
        m_FishMoveList.Clear();

        // Clearing the handle lets Action accept the next cast.
        m_PlayCoroutine = null;
    }



    private int GetPower()
    {
        // m_Power 3 at magnification 1.2 gives RoundToInt(3.6) = 4.
        return Mathf.RoundToInt(m_Power * GetEffectContent.main.GetPowerMagnification());
    }

    private void OnTriggerStay2D(Collider2D _c)
    {
        if (_c.gameObject.GetComponent<FishMove>())
        {
            FishMove fr = _c.GetComponent<FishMove>();

            if (fr.GetCatchStutas()) { return; }


            // Fish already caught are skipped; the rest are retested each physics step while
            // inside the polygon.
            if (fr.IsCatchFish(m_CatchPoint, GetPower()))
            {
                m_FishMoveList.Add(fr);
            }
        }
    }

    /// <summary>
    /// Every fish leaving the trigger gets OutObjectFish.
    /// </summary>
    private void OnTriggerExit2D(Collider2D _c)
    {
        if (_c.gameObject.GetComponent<FishMove>())
        {
            FishMove fr = _c.GetComponent<FishMove>();
            fr.OutObjectFish();
        }
    }
}
