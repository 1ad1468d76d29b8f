/*
 * Plays the on-screen animation for one captured creature, as one reusable object from a pool.
 * Action takes a sprite, a size, a rarity and two flags, then picks one of three coroutines: a
 * slowed-time boss showcase, a first-capture showcase with the info panel, or a short arcing jump.
 * Each coroutine drops the creature back down, plays a splash and parks it far below the screen.
 * It then queues its coin pop-up and clears m_Coroutine, which is what IsPlay reports to the pool.
 * SetPoint and SetSize fill in the coin amount and the panel texts after Action has started the
 * coroutine.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class CaptureCreature : MonoBehaviour
{
    [SerializeField] GameObject m_CreatureInfoCanvas;
    [SerializeField] Text m_CreatureTypeText;
    [SerializeField] Text m_CreatureNameText;
    [SerializeField] Text m_SizeText;
    [SerializeField] GameObject m_BackEffect;

    SpriteRenderer m_Sp;
    /// <summary>
    /// Holds the running coroutine. A non-null value means the object is busy, and only the
    /// coroutine itself clears it, as its last step.
    /// </summary>
    Coroutine m_Coroutine = null;
    /// <summary>
    /// Coin amount handed to CoinEffect when the current animation finishes.
    /// </summary>
    int m_Point = 0;

    /// <summary>
    /// Gates the spinning background effect in Update; Action sets it and the end of each coroutine
    /// clears it.
    /// </summary>
    bool m_IsActive = false;

    string m_PlayGetVoice;

    void Awake()
    {
        m_Sp = GetComponent<SpriteRenderer>();
    }

    void Update()
    {
        if (m_IsActive)
        {
            // Turns one degree per frame, so the spin speed follows the frame rate rather than
            // elapsed time.
            m_BackEffect.gameObject.transform.Rotate(0, 0, -1);
        }
    }

    public void Action(Sprite _sprite, Vector2 _size , int _rare, bool _newSwitch,bool _isBoss)
    {
        m_Sp.sprite = _sprite;

        // Halves the given size, and z follows y: a size of (2, 3) gives a scale of (1, 1.5, 1.5).
        // The showcases scale up from this value and return to it.
        transform.localScale = new Vector3(_size.x / 2, _size.y / 2, _size.y / 2); 

        m_IsActive = true;

        // The boss flag takes precedence over the new flag, so a boss never gets the first-capture
        // or jump animation.
        if (_isBoss)
        {
            m_Coroutine = StartCoroutine(BossGetAction());
        }

        else if (_newSwitch == false)
        {
            m_Coroutine = StartCoroutine(JumpAction(_rare));
        }
        else
        {
            m_Coroutine = StartCoroutine(NewAction(_rare));
        }
    }

    /// <summary>
    /// Only Alien and Native set the type label; any other type leaves the text from this object's
    /// previous use.
    /// </summary>
    public void SetSize(CaptureEffect.CaptureInfo _captureinfo)
    {
        switch (_captureinfo.type)
        {
            case CreatureType.Alien:
                m_CreatureTypeText.text = "外来種";
                break;
            case CreatureType.Native:
                m_CreatureTypeText.text = "在来種";
                break;
        }

        m_CreatureNameText.text= _captureinfo.name;
        m_SizeText.text = _captureinfo.size;
    }

    public void SetPoint(int _point)
    {
        m_Point = _point;
    }

    /// <summary>
    /// The pool treats false as free to reuse.
    /// </summary>
    public bool IsPlay()
    {
        if (m_Coroutine != null)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Boss showcase: slows game time to a tenth and raises the creature to the screen centre while
    /// the info panel unfolds. It holds there for two real seconds, then restores time and drops
    /// the creature back in.
    /// </summary>
    IEnumerator BossGetAction()
    {
        ActionLogCore.Instance.LatestAction("FrickBossCapture");
        SoundVoiceManager.Instance.PlaySe("23");

        FishSpawner.Instance.m_IsBossCapture = true;

        m_CreatureInfoCanvas.SetActive(true);
        transform.position = new Vector3(0, (float)-3.5, 0);
       
        Time.timeScale = 0.1f;

        float time = 1f;
        float timer = 0;
        Vector3 init = transform.position;
        Vector3 target = new Vector3(0f, 0.25f, 0f);
        Vector3 initSize = transform.localScale;
        // The target is triple the start scale, clamped on x to 1–1.25 and made uniform. A start
        // scale of 0.5 gives 1.5, clamped to 1.25; a start scale of 0.2 gives 0.6, raised to 1.
        Vector3 targetSize = initSize * 3;
        // The panel starts collapsed on x and widens to full size during the rise.
        m_CreatureInfoCanvas.transform.localScale = new Vector3(0f, 1f, 1f);
        
        if (targetSize.x> 1.25f)
        {
            targetSize = new Vector3(1.25f, 1.25f, 1.25f);
        }
        if (targetSize.x < 1f)
        {
            targetSize = new Vector3(1f, 1f, 1f);
        }
        FrickEffectManager.main.PlayEffect(new Vector3(0f, -4.25f, 0f), Vector3.one, FrickEffectManager.ParticleType.BossSplash);
        FrickEffectManager.main.PlayEffect(new Vector3(0f, -4.25f, 0f), Vector3.one, FrickEffectManager.ParticleType.BossSplash2);

        // This wait uses scaled time, so at a timescale of 0.1 it lasts about a tenth of a real
        // second.
        yield return new WaitForSeconds(0.01f);

        // Lowers the sound-effect volume for the boss jingle; it is restored from the player
        // setting near the end.
        SoundManager.Instance.volume.se = 0.5f;
        SoundManager.Instance.PlaySe("17Rescure_BossRescure");

        Time.timeScale = 0.1f;
        while (timer < time)
        {
            // Counts unscaled time, so the one-second rise lasts one real second despite the
            // slowed game clock.
            timer += Time.unscaledDeltaTime;
            // Moving 20% of the remaining distance each frame eases out without quite arriving, so
            // the values are snapped to the target after the loop.
            transform.position = Vector3.Lerp(transform.position, target, 0.2f);
            transform.localScale = Vector3.Lerp(transform.localScale, targetSize, 0.2f);
            m_CreatureInfoCanvas.transform.localScale = Vector3.Lerp(m_CreatureInfoCanvas.transform.localScale, Vector3.one, 0.2f);

            yield return null;
        }

        transform.position = target;
        transform.localScale = targetSize;

        init = transform.position;
        target = new Vector3(0f, -4.25f, 0f);
        // Takes the scale from before the showcase, which must be read before initSize is
        // overwritten on the next line.
        targetSize = initSize;
        initSize = transform.localScale;

        timer = 0;
        time = 0.1f;
        // A realtime wait, because game time is still slowed here; a scaled two-second wait would
        // last about twenty real seconds.
        yield return new WaitForSecondsRealtime(2f);

        Time.timeScale = 1f;
        // The drop runs at normal speed over 0.1 seconds of game time, only a few frames, and is
        // then snapped.
        while (timer < time)
        {
            timer += Time.deltaTime;
            transform.position = Vector3.Lerp(transform.position, target, 0.1f);
            transform.localScale = Vector3.Lerp(transform.localScale, targetSize, 0.1f);

            yield return null;
        }

        transform.position = target;
        transform.localScale = targetSize;

        SoundManager.Instance.PlaySe("14Rescure_CreaturePool");

        SoundManager.Instance.volume.se = PlayerCore.Instance.GetSEValue();

        FrickEffectManager.main.PlayEffect(transform.position, transform.localScale, FrickEffectManager.ParticleType.Splash);

        // Parks the object at the pool's off-screen position until it is reused.
        transform.position = new Vector3(0f, -1000f, 0f);

        Debug.Log(m_Point);
        CoinEffect.main.AddCoinEffect(m_Point);


        m_CreatureInfoCanvas.SetActive(false);
        // Releases the pool's hold on first-capture showcases so the next queued one can start.
        CaptureEffect.main.SwitchEffective(false);
        yield return new WaitForSeconds(0.5f);
        FrickManager.main.FrickEnd();
        // Cleared last, so the pool sees this object as busy through the final half-second wait.
        m_IsActive = false;
        m_Coroutine = null;
    }
    /// <summary>
    /// First-capture showcase: an optional voice line, then a rise to y -2 with the info panel and
    /// a star effect near the top. A quick drop follows, then the splash, coins and a get particle.
    /// </summary>
    IEnumerator NewAction(int _rare)
    {
        ActionLogCore.Instance.LatestAction("FrickFishFirstGet");
        // The pool's cooldown limits the voice; VoiceReset restarts it, so another first capture
        // within five seconds plays no voice.
        if (CaptureEffect.main.m_CanVoice)
        {

            CaptureEffect.main.VoiceReset();
            List<string> voice = new List<string>();
            voice.Add("32");
            voice.Add("33");
            voice.Add("34");
            // The previous pick is passed in and the new pick is stored, so the next call receives
            // it.
            m_PlayGetVoice = SoundVoiceManager.Instance.RandomSelectIgnorePlaySE(voice, m_PlayGetVoice);
        }

        m_CreatureInfoCanvas.SetActive(true);
        transform.position = new Vector3(0, (float)-3.5, 0);
        float time = 1f;
        float timer = 0;
        Vector3 init = transform.position;
        Vector3 target = new Vector3(0f, (float)-2, 0f);
        Vector3 initSize = transform.localScale;
        Vector3 targetSize = initSize * 3;
        m_CreatureInfoCanvas.transform.localScale = new Vector3(0f, 1f, 1f);
        
        if (targetSize.x > 1.25f)
        {
            targetSize = new Vector3(1.25f, 1.25f, 1.25f);
        }
        if (targetSize.x < 1f)
        {
            targetSize = new Vector3(1f, 1f, 1f);
        }

        bool particle = false;

        // Unlike the boss rise, this loop counts scaled time.
        while (timer < time)
        {
            timer += Time.deltaTime;
            transform.position = Vector3.Lerp(transform.position, target, 0.2f);
            transform.localScale = Vector3.Lerp(transform.localScale, targetSize, 0.2f);
            m_CreatureInfoCanvas.transform.localScale = Vector3.Lerp(m_CreatureInfoCanvas.transform.localScale, Vector3.one, 0.2f);

            // Fires the star effect once, on the first frame the creature comes within 0.05 of its
            // top point.
            if (transform.position.y > target.y - 0.05f && particle == false)
            {
                particle = true;
                FrickEffectManager.main.PlayEffect(transform.position, transform.localScale, FrickEffectManager.ParticleType.StarEffect);
            }

            yield return null;
        }
        transform.position = target;
        transform.localScale = targetSize;

        init = transform.position;
        target = new Vector3(0f, (float)-4.25, 0f);
        targetSize = initSize;
        initSize = transform.localScale;

        timer = 0;
        time = 0.1f;
        while (timer < time)
        {
            // The drop counts unscaled time, the reverse of the rise.
            timer += Time.unscaledDeltaTime;
            transform.position = Vector3.Lerp(transform.position, target, 0.1f);
            transform.localScale = Vector3.Lerp(transform.localScale, targetSize, 0.1f);

            yield return null;
        }

        transform.position = target;
        transform.localScale = targetSize;

        FrickEffectManager.main.PlayEffect(transform.position, transform.localScale, FrickEffectManager.ParticleType.Splash);

        transform.position = new Vector3(0f, -1000f, 0f);

        SoundManager.Instance.PlaySe("14Rescure_CreaturePool");

        CoinEffect.main.AddCoinEffect(m_Point);
        GetParticleManager.main.PlayParticle();

        m_CreatureInfoCanvas.SetActive(false);
        // Releases the pool gate that was set when this first capture was dispatched.
        CaptureEffect.main.SwitchEffective(false);
        m_IsActive = false;
        m_Coroutine = null;
    }
    /// <summary>
    /// Repeat-capture animation: the creature hops from a random spot at y -3.5 and falls back
    /// below y -4.25, drifting sideways, with no info panel.
    /// </summary>
    IEnumerator JumpAction(int _rare)
    {
        m_CreatureInfoCanvas.SetActive(false);
        float x = Random.Range(-1f, 1f);
        float Addmagnitude = 0.1f;
        transform.position = new Vector3(x, (float)-3.5, 0);

        float targetX = 0;
        FrickEffectManager.main.PlayEffect(transform.position, transform.localScale, FrickEffectManager.ParticleType.Splash2);
        // Both branches give twice x: x of 0.5 gives 1, x of -0.5 gives -1, and x of exactly 0
        // keeps 0.
        if (x > 0f)
        {
            targetX = Mathf.Lerp(0, 2, x);
        }
        if (x < 0f)
        {
            targetX = Mathf.Lerp(0, -2, Mathf.Abs(x));
        }

        float posX = x;
        // Steps are per frame, not per second. Vertical speed starts at 0.1 and drops by 0.01 each
        // frame to about -0.1, so the creature rises about 0.55 over ten frames, then falls until
        // it passes y -4.25.
        while (transform.position.y > -4.25f)
        {
            transform.position += new Vector3(0, Addmagnitude, 0);
            // Covers 1% of the remaining sideways distance each frame, so the creature lands
            // before reaching targetX.
            posX = Mathf.Lerp(posX, targetX, 0.01f);
            transform.position = new Vector3(posX,transform.position.y,0);
            if (Addmagnitude > -0.1f)
            {
                Addmagnitude -= 0.01f;
            }
            yield return null;

        }
        FrickEffectManager.main.PlayEffect(transform.position, transform.localScale, FrickEffectManager.ParticleType.Splash); 
        transform.position = new Vector3(0f, -1000f, 0f);

        SoundManager.Instance.PlaySe("14Rescure_CreaturePool");
        CoinEffect.main.AddCoinEffect(m_Point);
        GetParticleManager.main.PlayParticle();
        // No SwitchEffective call here, since jump captures never set the pool's gate.
        m_CreatureInfoCanvas.SetActive(false);
        m_IsActive = false;
        m_Coroutine = null;
    }
}
