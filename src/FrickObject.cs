/*
 * Controls one capturable creature. SetFrickCreatureData assigns its info and sprite. A capture
 * then starts by a tap, by the held pointer passing over it, or by a downward swipe, as
 * m_CaptureType selects, and only while m_IsPlaying is set and the creature isn't already
 * captured; FishAction starts one directly. FrickAction reports the capture to FrickManager, plays
 * effects, grows and then shrinks the creature toward a point near the bottom, parks it off-screen
 * and resets it for reuse.
 */
using UnityEngine;
using UnityEngine.UI;

public class FrickObject : MonoBehaviour
{
    /// <summary>
    /// Set by the first step of FrickAction and cleared by Reset; every input path checks it, so a
    /// creature is reported once per capture.
    /// </summary>
    private bool m_IsCapture = false;
    private bool m_IsPlaying = false;
    
    public CaptureItem.CaptureType m_CaptureType;

    //タップ感知用の変数
    private Vector2 m_UpdawnPosition = Vector2.zero;


    //使用する値やリソース
    public FrickCreatureInfo m_creatureInfo;

    //コンポーネント
    private Rigidbody2D m_Rigidbody2D;
    private BoxCollider2D m_BoxCollider2D;
    private SpriteRenderer m_Spriterenderer;

    //効果用の変数
    [SerializeField] private Animator m_GetAnim;
    [SerializeField] private Animator m_BackEffectAnim;
    [SerializeField] private Animator m_GetCharAnim;
    [SerializeField] private Text m_CretureName;

    //スタート
    private void Awake()
    {
        m_IsCapture = false;
    }

    // Start is called before the first frame update
    private void Start()
    {
        // SwitchTapCompornent and DragAction use these two components, so they rely on Start
        // having run.
        m_Rigidbody2D = GetComponent<Rigidbody2D>();
        m_BoxCollider2D = GetComponent<BoxCollider2D>();
    }

    //キャプチャー可能かどうか送る
    public bool CanCapture()
    {
        return m_IsCapture;
    }

    //各データ情報をセットする
    public void SetFrickCreatureData(FrickCreatureInfo _info)
    {
        m_creatureInfo = _info;
        SetCreatureSprite(FrickManager.main.GetListCollectionSprite(m_creatureInfo.creatureTypeNumber));
    }

    public void SetCreatureSprite(Sprite _sp)
    {
        // Fetched lazily so a sprite can be set before Start runs.
        if (m_Spriterenderer == null)
        {
            m_Spriterenderer = GetComponent<SpriteRenderer>();
        }
        m_Spriterenderer.sprite = _sp;
    }

    //再生のスイッチを切り替える
    public void PlaySwitch(bool _switch)
    {
        m_IsPlaying = _switch;
    }

    public void SetCaptureAction(CaptureItem.CaptureType _type)
    {
        m_CaptureType = _type;
    }

    //タップ感知用のコンポーネントのスイッチを切り替える
    private void SwitchTapCompornent(bool _switch)
    {
        // With both off, neither OnMouseDown nor OverlapPoint can hit the creature while its
        // capture plays.
        m_Rigidbody2D.simulated = _switch;
        m_BoxCollider2D.enabled = _switch;
    }

    //再配置する
    private void Repop()
    {
        float x = Random.Range(-2.5f, 2.5f);
        float rnadBtXPos = Random.Range(-3f, 3f);
        // Parked at (1000, 1000) instead of being destroyed, so the same object can be reused.
        transform.position = new Vector3(1000, 1000, 0);
        FrickManager.main.ScaleStorage();
    }

    //値のリセット
    public void Reset()
    {
        SwitchTapCompornent(true);
        m_IsCapture = false;
        // Resyncs with the timer, so a creature reset after time-up ignores input.
        m_IsPlaying = FrickManager.main.m_FrickTimer.m_IsPlaying;
        m_UpdawnPosition = Vector2.zero;
    }

    //エフェクトを再生させる
    private void PlayEffectAnimation()
    {
        AnimatorStateInfo info1 = m_GetAnim.GetCurrentAnimatorStateInfo(0);
        // Restarts the current state from normalized time 0, replaying the effect even if it was
        // already playing.
        m_GetAnim.Play(info1.nameHash, 0, 0);

        AnimatorStateInfo info2 = m_BackEffectAnim.GetCurrentAnimatorStateInfo(0);
        m_BackEffectAnim.Play(info2.nameHash, 0, 0);

        if (m_GetCharAnim != null)
        {
            AnimatorStateInfo info3 = m_GetCharAnim.GetCurrentAnimatorStateInfo(0);
            m_GetCharAnim.Play(info3.nameHash, 0, 0);
        }


        m_CretureName.text = m_creatureInfo.creatureName;
    }

    //ボックスに救出されたときのアニメーション
    private System.Collections.IEnumerator FrickAction()
    {

        // StartCoroutine runs this up to the first yield at once, so the flag is set before any
        // later input check in the same frame.
        m_IsCapture = true;
        SendCaptureResult();
        SwitchTapCompornent(false);      

        //エフェクトとかを再生

        FrickEffectManager.main.PlayEffect(transform.position, FrickEffectManager.ParticleType.Splash);

        FrickCharaEffectManager.main.PlayCharaEffect(m_creatureInfo.creaturePoint,transform.position);

        PlayEffectAnimation();

        float action_y = 0.1f;

        //最初魚が少し大きくなる
        float timer = 0;
        const float time = 0.5f;
        Vector3 initSize = new Vector3(1, 1, 1);
        Vector3 targetSize = new Vector3(1.5f, 1.5f, 1);

        // Grows from scale 1 to 1.5 over 0.5 seconds; the line after the loop snaps to the exact
        // target.
        while (timer < time)
        {
            timer += Time.deltaTime;
            transform.localScale = Vector3.Lerp(initSize, targetSize, timer / time);
            yield return null;
        }

        transform.localScale = targetSize;

        Vector3 tPos = new Vector3(0, -3.5f, 0);
        float speed = 0.2f;
        while (Vector3.Distance(tPos, transform.position) >= 0.1f)
        {
            // Each frame covers 20% of the remaining distance, so from 5 units away it is 4 away
            // after one frame; the loop ends within 0.1 units.
            transform.position = Vector3.Lerp(transform.position, tPos, speed);
            transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(0.1f, 0.1f,0.1f), speed);
            yield return null;
        }

        Repop();
        // Reset runs after Repop, so the collider comes back on only once the creature is
        // off-screen.
        Reset();
    }

    //リザルトに送る情報
    private void SendCaptureResult()
    {
        FrickManager.main.SendComment(m_creatureInfo.creatureComment);
        FrickManager.main.AddCapture(m_creatureInfo.creatureTypeNumber, m_creatureInfo.creatureSize, m_creatureInfo.creatureWeight, m_creatureInfo.creatureRare, m_creatureInfo.creatureName);
    }

    private void OnMouseDown()
    {
        //タップアクションのアイテムかどうか
        if (m_CaptureType != CaptureItem.CaptureType.Tap)
        {
            return;
        }

        //再生チェック
        if (!m_IsPlaying)
        {
            return;
        }

        //キャプチャーずみかをチェック
        if (m_IsCapture == true)
        {
            return;

        }

        StartCoroutine(FrickAction());
    }

    private void DragAction()
    {
        if (m_CaptureType != CaptureItem.CaptureType.Drag)
        {
            return;
        }
        // Captures whenever the held pointer lies over the collider, even if the press started
        // elsewhere.
        if (!Input.GetMouseButton(0))
        {
            return;
        }

        if (!m_IsPlaying)
        {
            return;
        }

        if (m_IsCapture)
        {
            return;
        }

        Vector2 flagPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        if (m_BoxCollider2D.OverlapPoint(flagPosition))
        {
            StartCoroutine(FrickAction());
        }
    }

    private void UpdownAction()
    {
        if (m_CaptureType != CaptureItem.CaptureType.UpDown)
        {
            return;
        }
        if (!m_IsPlaying)
        {
            return;
        }

        if (m_IsCapture)
        {
            return;
        }

        if (Input.GetMouseButtonDown(0))
        {
            m_UpdawnPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }

        if (Input.GetMouseButton(0))
        {
            Vector2 flagPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Needs a drop of more than 2 world units from the press point: pressed at y = 1, a
            // pointer at y = -1.5 passes since -1 > -1.5. Clearing the start afterwards lets one
            // press capture once.
            if (m_UpdawnPosition.y - 2 > flagPosition.y && m_UpdawnPosition != Vector2.zero)
            {
                StartCoroutine(FrickAction());
                m_UpdawnPosition = Vector2.zero;
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            m_UpdawnPosition = Vector2.zero;
        }
    }

    public void FishAction(Vector3 _pos)
    {
        // Skips the capture-type, playing and captured checks that the input paths apply.
        transform.position = _pos;
        StartCoroutine(FrickAction());
    }

    // Update is called once per frame
    private void Update()
    {
        DragAction();
        UpdownAction();
    }
}
