/*
 * Net that catches by contact while being dragged. On each held frame it enables its trigger and
 * eases toward a point one unit above the cursor, or jumps to the virtual controller's mapped
 * position. OnTriggerEnter2D takes fish until m_CatchLimit is reached and shows the count as
 * "n/limit", turning it red at the limit. Entering an object tagged "Pool" releases every caught
 * fish and resets the count. Action only waits one frame before calling back, so catching depends
 * wholly on the hold phase.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.UI;

//テインタのアクション
public class ActionTamo_Second : MonoBehaviour,IFrickAction
{//出現させるもの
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
    //捕えた魚たち
    private List<FishMove> m_FishMoveList = new List<FishMove>();
    //時間
    private int m_SECounter;

    private int m_CatchCount;
    [SerializeField]
    private Text m_CatchCountText;

    /// <summary>
    /// Fixed at 3 and not exposed in the Inspector.
    /// </summary>
    private int m_CatchLimit = 3;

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
    public void MouseButtonAction()
    {
        //マウスの座標にたも網を移動
        if (!ActionControll.main.GetActionPlaySwitch())
        {
            m_SpriteRenderer.sortingOrder = 1;
            // The trigger turns on while held and goes off again only in Initialize, which
            // ActionEnd calls.
            m_Colider2D.enabled = true;//コライダーをオン

            if (m_FishMoveList.Count > 0)
            {
                if (CanOneShotSe())
                {
                    SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("fishget1");
                    m_SECounter = 5;
                }
            }

            Vector3 t_MousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            Vector3 t_targetWorldMousePos = new Vector3(t_MousePos.x, t_MousePos.y + 1, 0f);
            //targetの位置をマウスの座標にする
            transform.position = Vector3.Lerp(transform.position,t_targetWorldMousePos,0.5f);

            return;//リターン
        }
        else//実行フラグがオンならば
        {
            m_SpriteRenderer.sortingOrder = 1;
            m_Colider2D.enabled = true;//コライダーをオン

            m_SpriteRenderer.color = new Color(m_SpriteRenderer.color.r, m_SpriteRenderer.color.g, m_SpriteRenderer.color.b, 1.0f);
            if (m_FishMoveList.Count > 0)
            {
                if (CanOneShotSe())
                {
                    SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("fishget1");
                    m_SECounter = 5;
                }
            }

            // Same clamped mapping as the scoop net: x within ±2.5 and y within ±3.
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
    public void MouseButtonUpAction()
    {
    }

    /// <summary>
    /// Ignored while the one-frame coroutine is still pending.
    /// </summary>
    public void Action(UnityAction _action)
    {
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
    }
    private void Update()
    {
        UpdateSeCounter();
    }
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
        // Waits one frame and then calls ActionEnd, which runs Initialize and so disables the
        // trigger.
        yield return null;
        _action.Invoke();
        m_PlayCoroutine = null;
    }

    /// <summary>
    /// With a limit of 3, the third catch shows "3/3" in red.
    /// </summary>
    private void AddCatchCount()
    {
        m_CatchCount++;
        m_CatchCountText.text = m_CatchCount.ToString()+"/"+m_CatchLimit.ToString();
        if(m_CatchCount>=m_CatchLimit)
        {
            m_CatchCountText.color = Color.red;
        }
    }
    /// <summary>
    /// Restores white text and "0/3" after fish are dropped at a pool.
    /// </summary>
    private void ResetCatchCount()
    {
        m_CatchCountText.color = Color.white;
        m_CatchCount = 0;
        m_CatchCountText.text = m_CatchCount.ToString() + "/" + m_CatchLimit.ToString();
    }


    //攻撃力を倍率化
    private int GetPower()
    {
        return Mathf.RoundToInt(m_Power * GetEffectContent.main.GetPowerMagnification());
    }

    private void OnTriggerEnter2D(Collider2D _c)
    {
        if (_c.gameObject.GetComponent<FishMove>())
        {
            // Checked before the fish's status, so once the net is full a fish is never tried.
            if (m_CatchCount >= m_CatchLimit)
            {
                return;
            }
            FishMove t_FishMove = _c.GetComponent<FishMove>();
            if (t_FishMove.GetCatchStutas())//サーチ中なら
            {
                return;
            }
            // Counts only the fish that IsCatchFish takes; a refused one uses up none of the limit.
            if (t_FishMove.IsCatchFish(m_CatchPoint, GetPower()))
            {
                m_FishMoveList.Add(t_FishMove);
                AddCatchCount();
            }
        }
        // Checked apart from the fish branch; the sound plays even when the net is empty.
        if(_c.gameObject.tag == "Pool")
        {
            SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("10Rescure_CreatureRescure1");

            foreach (var fish in m_FishMoveList)
            {
                fish.ChangeOrder(false);
                fish.TapToReset();
            }

            m_FishMoveList.Clear();
            ResetCatchCount();
        }
    }
    private void OnTriggerExit2D(Collider2D _c)
    {
        if (_c.gameObject.GetComponent<FishMove>())
        {
            //網から出たことを魚に伝え、次に入った時にまた当たるようにする
            _c.GetComponent<FishMove>().OutObjectFish();
        }
    }

}
