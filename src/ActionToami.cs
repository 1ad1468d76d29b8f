/*
 * Runs a cast-net catch action. While the button is held, MouseButtonAction places a
 * half-transparent cursor sprite from the pointer, or from the control's touch offset when the
 * play switch is on. Action then starts one coroutine that flies the net out from below, opens its
 * trigger collider briefly so OnTriggerStay2D can gather fish into m_FishMoveList, and reels it
 * back while driving the wait gauge. After the reel-in the caller's callback runs, then the
 * gathered fish are reset and the list is emptied. m_PlayCoroutine blocks overlapping casts, and
 * Update counts down a frame-based sound cooldown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;



public class ActionToami : MonoBehaviour,IFrickAction
{
    [SerializeField]
    private GameObject m_CatchPoint;

    [SerializeField]
    private Sprite m_CursolSprite;
    /// <summary>
    /// Non-null while a cast runs; Action refuses a new cast until the coroutine clears it as its
    /// last step.
    /// </summary>
    private Coroutine m_PlayCoroutine;

    private SpriteRenderer m_SpriteRenderer;

    private CapsuleCollider2D m_Colider2D;
    /// <summary>
    /// Fish accepted during the catch window, added by OnTriggerStay2D and emptied after the
    /// callback at the end of each cast.
    /// </summary>
    List<FishMove> m_FishMoveList = new List<FishMove>();
    /// <summary>
    /// Set when a cast starts and never cleared here, so from the first cast on UpdateLineRenderer
    /// rewrites the rope every frame.
    /// </summary>
    private bool m_ToamiToggle;
    private LineRenderer m_LineRenderer;

    /// <summary>
    /// Base catch power; GetPower scales it by the effect magnification and rounds it.
    /// </summary>
    private int m_Power = 2;//パワー
    /// <summary>
    /// Scale read in Awake so Initialize can undo the shrink left by the reel-in.
    /// </summary>
    private Vector3 m_InitSize;    

    private Sprite m_DefaultSprite;

    /// <summary>
    /// Frames left before the fish-get sound may play again.
    /// </summary>
    private int m_SECounter;

    [SerializeField]
    private ToamiAnimation m_ToamiAnim;

    [SerializeField]
    private GameObject m_ToamiChuukei;



    /// <summary>
    /// Parks the net at y = -10 with its rest scale and no rotation, and hides the rope, net pieces
    /// and relay object; with the play switch on it also hides the sprite and sits at y = -3.
    /// </summary>
    public void Initialize()
    {
        transform.localScale = m_InitSize;
        transform.position = new Vector3(0, -10, 0);
        transform.rotation = Quaternion.Euler(0, 0, 0);
        m_LineRenderer.enabled = false;
        m_LineRenderer.sortingOrder = 9;
        m_ToamiAnim.gameObject.SetActive(false);
        m_ToamiChuukei.SetActive(false);
        if (ActionControll.main.GetActionPlaySwitch())
        {
            m_SpriteRenderer.enabled = false;
            transform.position = new Vector3(0f, -3f, 0f);
        }
    }

    public void MouseButtonAction()
    {
        m_SpriteRenderer.enabled = true;
        // Alpha 0.5 marks the aiming state; ActionCoroutine sets it back to 1.
        m_SpriteRenderer.color = new Color(m_SpriteRenderer.color.r, m_SpriteRenderer.color.g, m_SpriteRenderer.color.b, 0.5f);
        m_SpriteRenderer.sprite = m_CursolSprite;
        m_SpriteRenderer.enabled = true;
        m_ToamiAnim.gameObject.SetActive(false);
        m_ToamiChuukei.SetActive(false);
        if (!ActionControll.main.GetActionPlaySwitch())
        {
            Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Aim point is one unit above the pointer.
            mousePos = new Vector3(mousePos.x, mousePos.y + 1, 0);

            // Covers a quarter of the remaining gap each frame, so the cursor eases in at a
            // frame-rate-dependent speed.
            transform.position = Vector3.Lerp(transform.position, mousePos, 0.25f);

            m_LineRenderer.enabled = false;
        }
        else
        {
            // Touch offsets are mirrored and scaled: x 0.4 gives Lerp(0, -2.5, 0.4) = -1.0, and y
            // -0.2 gives Lerp(0, 3, 0.2) = 0.6. A zero component keeps x = 0 or y = -3.5, and
            // Mathf.Lerp clamps, so offsets beyond ±1 stop at ±2.5 on x and -3 or 3 on y.
            float x = 0;
            float y = -3.5f;

            //トーアミ座標制限
            if (ActionControll.main.m_Control.GetTouchPosition.x > 0) { x = Mathf.Lerp(0, -2.5f, Mathf.Abs(ActionControll.main.m_Control.GetTouchPosition.x)); }
            if (ActionControll.main.m_Control.GetTouchPosition.x < 0) { x = Mathf.Lerp(0, 2.5f, Mathf.Abs(ActionControll.main.m_Control.GetTouchPosition.x)); }
            if (ActionControll.main.m_Control.GetTouchPosition.y > 0) { y = Mathf.Lerp(0, -3f, Mathf.Abs(ActionControll.main.m_Control.GetTouchPosition.y)); }
            if (ActionControll.main.m_Control.GetTouchPosition.y < 0) { y = Mathf.Lerp(0, 3, Mathf.Abs(ActionControll.main.m_Control.GetTouchPosition.y)); }
            //トーアミ座標
            transform.position = new Vector3(x, y, 0);


            m_LineRenderer.enabled = false;
        }
    }

    public void MouseButtonUpAction()
    {
        m_LineRenderer.enabled = false;
    }


    public void Action(UnityEngine.Events.UnityAction _action)
    {
        // A second request during a cast is dropped, so each cast calls its callback once.
        if (m_PlayCoroutine != null) { return; }

        m_PlayCoroutine = StartCoroutine(ActionCoroutine(_action));
    }



    private void Awake()
    {
        m_InitSize = transform.localScale;

        m_SpriteRenderer = GetComponent<SpriteRenderer>();

        m_Colider2D = GetComponent<CapsuleCollider2D>();
        // The collider stays off except in the 0.1 s catch window of ActionCoroutine, so fish are
        // only caught where the net lands.
        m_Colider2D.enabled = false;

        m_LineRenderer = GetComponent<LineRenderer>();

        m_DefaultSprite = m_SpriteRenderer.sprite;
    }

    private void Update()
    {
        UpdateLineRenderer();
        UpdateSeCounter();
    }

    /// <summary>カウンター更新</summary>
    private void UpdateSeCounter()
    {
        // The counter stops at zero instead of going negative.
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

    /// <summary>ラインレンダラーの更新</summary>
    private void UpdateLineRenderer()
    {
        if (!m_ToamiToggle) { return; }

      
        // The rope runs from y = -6 directly below the net up to the net itself.
        m_LineRenderer.SetPosition(0, new Vector3(
          this.transform.position.x,
          -6,
          -1f));

        m_LineRenderer.SetPosition(1, this.transform.position);

        m_LineRenderer.sortingOrder = 9;
    }



    private IEnumerator ActionCoroutine(UnityEngine.Events.UnityAction _action)
    {
        m_SpriteRenderer.sprite = m_DefaultSprite;
        m_SpriteRenderer.enabled = false;
        WaitingEffect.main.WaitGaugeSetActive(true);
        WaitingEffect.main.UpdateGauge(0f, 1f);

        //回転軸
        //Y軸方向の情報
        Vector3 vec = (new Vector3(0, -3.5f, 0) - transform.position).normalized;
        //回転軸
        float angle = Mathf.Atan2(vec.y, vec.x) * Mathf.Rad2Deg - 90;

        //回転
        transform.rotation = Quaternion.Euler(0, 0, angle);

        m_ToamiAnim.gameObject.SetActive(true);
        m_ToamiChuukei.SetActive(true);

        m_ToamiToggle = true;
        m_SpriteRenderer.sortingOrder = 10;
        m_LineRenderer.sortingOrder = 9;
        m_SpriteRenderer.color = new Color(m_SpriteRenderer.color.r, m_SpriteRenderer.color.g, m_SpriteRenderer.color.b, 1.0f);

        // Flight out takes 0.5 s divided by the power magnification (0.25 s at 2), moving from (0,
        // -6) at scale 0.1 to the aimed spot at full scale.
        float timer = 0;//タイマー
        float time = 0.5f;//タイム
        Vector3 init = new Vector3(0,-6,0);//初期座標
        Vector3 target = transform.position;//目的座標
        Vector3 initSize = new Vector3(0.1f,0.1f,0.1f);
        Vector3 targetSize = transform.localScale;

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("26Rescure_Toami1");

        m_ToamiAnim.ChangeForm(ToamiChild.ToamiState.Open);

        while (timer < time)
        {
            timer += Time.deltaTime * GetEffectContent.main.GetPowerMagnification();

            //座標計算
            this.transform.position = Vector3.Lerp(init, target, timer / time);

            //サイズ計算
            transform.localScale= Vector3.Lerp(initSize, targetSize, timer / time);

            yield return null;
        }

        //目的座標指定
        transform.position = target;
        //スケール
        transform.localScale = targetSize;

        // Catch window of 0.1 s of scaled time, during which OnTriggerStay2D fills m_FishMoveList.
        m_Colider2D.enabled = true;

        yield return new WaitForSeconds(0.1f);
        
        m_Colider2D.enabled = false;

        m_ToamiAnim.ChangeForm(ToamiChild.ToamiState.Close);
        // Every gathered fish gets IsStick(5f) as the net closes.
        foreach (FishMove f in m_FishMoveList) { f.IsStick(5f); }

       
        // Reel-in lasts 1 s divided by the magnification, moving to (0, -5) and shrinking to 0.1
        // while the gauge follows timer/time.
        time = 1;//タイム
        timer = 0;
        init = transform.position;
        target = new Vector3(0, -5, 0);
        initSize = this.transform.localScale;
        targetSize = new Vector3(0.1f, 0.1f, 0.1f);

        while (timer < time)
        {
            timer += Time.deltaTime * GetEffectContent.main.GetPowerMagnification();

            //座標計算
            transform.position = Vector3.Lerp(init, target, timer / time);

            //サイズ計算
            transform.localScale = Vector3.Lerp(initSize, targetSize, timer / time);

            WaitingEffect.main.UpdateGauge(timer, time);

            //何か取っていたら音を鳴らす
            if (m_FishMoveList.Count > 0 && CanOneShotSe())
            {
                SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("fishget1");
                m_SECounter = 4;
            }


            yield return null;
        }


        //目的座標指定
        transform.position = target;

        m_SpriteRenderer.sortingOrder = 10;
        WaitingEffect.main.WaitGaugeSetActive(false);
        m_ToamiAnim.ChangeForm(ToamiChild.ToamiState.Idle);

        // The callback runs before the fish are reset and the list is cleared.
        _action.Invoke();

        foreach (FishMove f in m_FishMoveList) 
        { 
            f.ChangeOrder(false); 
            f.TapToReset();
        }
        m_FishMoveList.Clear();

        // Clearing the handle last lets Action accept the next cast.
        m_PlayCoroutine = null;
    }



    private int GetPower()
    {
        // m_Power 2 at magnification 1.3 gives RoundToInt(2.6) = 3.
        return Mathf.RoundToInt(m_Power * GetEffectContent.main.GetPowerMagnification());
    }

    private void OnTriggerStay2D(Collider2D _c)
    {
        if (_c.gameObject.GetComponent<FishMove>())
        {
            FishMove fr = _c.GetComponent<FishMove>();

            // Fish already caught are skipped; the rest are retested every physics step while
            // overlapping, until IsCatchFish accepts them.
            if (fr.GetCatchStutas()){return;}

            if (fr.IsCatchFish(m_CatchPoint,GetPower())) 
            {
                m_FishMoveList.Add(fr);
            }
        }
    }

    /// <summary>
    /// Every fish leaving the trigger gets OutObjectFish, whether or not it was caught.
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
