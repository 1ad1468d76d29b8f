/*
 * Drives one swimming creature in a 2D catching game. Each frame it either follows the object that
 * caught it or moves along its facing, taking a random turn about once a second inside a central
 * box until its turn budget runs out. Taps, waves and larger creatures start an escape coroutine
 * that points it away from a position and eases its speed from a boosted value down to its
 * default. IsCatchFish takes the given power from health and either sets off an escape or marks
 * the creature caught. TapToReset then reports the capture to the managers. Init must run before
 * each reuse, and ChangeParam sets health, rarity, the boss flag and body shape.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FishMove : MonoBehaviour
{


    /// <summary>
    /// Eased toward m_defaultSpeed by RotateUpdate and replaced outright by ChangeSpeed; VectorMove
    /// scales it by Time.deltaTime, so it is in units per second.
    /// </summary>
    public float m_speed;              // 魚の移動スピードを決める
    private bool m_isIntoScreen;

    private Vector2 m_direction;
    private bool m_once;

    /// <summary>
    /// Baseline speed. Start copies it from the inspector speed, InitSetSpeed replaces it, and each
    /// TapReaction raises it by 10%, so disturbances compound until InitSetSpeed runs again.
    /// </summary>
    private float m_defaultSpeed;
    /// <summary>
    /// Set by EscapeStop and cleared by FishEscape when it exits on it; Init also clears it.
    /// </summary>
    private bool m_escapeEnd;                   //逃走の処理中断をする用のスイッチ
    private Coroutine m_escapeCoroutine;
    /// <summary>
    /// Used as the absolute speed an escape starts at (the Lerp start in FishEscape). ChangeParam
    /// sets it to five times its speed argument, and each TapReaction raises it by 10%.
    /// </summary>
    public float m_escapeSpeedMagnification = 2.0f;
    public float m_escapeTime = 1.0f;

    [SerializeField] private int m_FishHealthLimit;
    /// <summary>
    /// Current health: Init and ChangeParam restore it to the limit, and IsCatchFish lowers it.
    /// </summary>
    private int m_FishHealth;

    private BoxCollider2D m_BoxCollider2D;
    private Vector2 m_UpdawnPosition;

    /// <summary>
    /// RotateInit overwrites both limits, so these initial values only matter before the first
    /// Init.
    /// </summary>
    private float m_RotateTimeLimit = 1.0f;
    private int m_RotateCountLimit = 3;
    private Coroutine m_RotateCoroutine;

    [SerializeField] private Animator m_FishAnim;
    private bool m_IsSlow;
    /// <summary>
    /// Once true, Update only runs CatchMove, which stops movement, turning and colour updates.
    /// </summary>
    private bool m_IsCatch;
    private GameObject m_CatchObject;
    /// <summary>
    /// Offset from the creature to the catching object at the moment of capture, kept so CatchMove
    /// can hold the same relative placement.
    /// </summary>
    private Vector3 m_CatchPosition;
    [SerializeField] private SpriteRenderer[] m_Spriterenderer;
    [SerializeField] private ParticleSystem m_SplashEffect;
    private float m_Zposition;
    [SerializeField] private ParticleSystem m_WaveEffect;
    [SerializeField] private ParticleSystem m_HamonEffect;
    private float m_ParticleTimer;
    private FrickCreatureInfo m_FishInfo;

    [SerializeField] private ParticleSystem m_OrbEffect;
    [SerializeField] private ParticleSystem m_GrowEffect;
    //easy,normal,hard
    [SerializeField] private Color m_EasyColor;
    [SerializeField] private Color m_NormalColor;
    [SerializeField] private Color m_HardColor;
    //easyOrb,normalOrb,harodOrb
    [SerializeField] private Color m_EasyOrbColor;
    [SerializeField] private Color m_NormalOrbColor;
    [SerializeField] private Color m_HardOrbColor;

    /// <summary>
    /// Indexed by ShadowSet from 0 to 7, one controller per body shape, so the list needs at least
    /// eight entries.
    /// </summary>
    [SerializeField] private List<RuntimeAnimatorController> m_RuntimeAnim = new List<RuntimeAnimatorController>();
    /// <summary>
    /// Starts at -1 after RotateInit, so the first random turn comes about two seconds after Init
    /// rather than one.
    /// </summary>
    private float m_RotateTimer;
    private int m_RotateCount;
    private FishDirection m_Fishdirection = FishDirection.Straight;
    /// <summary>
    /// True while fleeing from a wave or larger creature. RotateUpdate then skips turning so random
    /// turns do not fight the escape heading.
    /// </summary>
    private bool m_RotateLock;

    /// <summary>
    /// Set after a hit that does not catch. Further IsCatchFish calls return false until
    /// OutObjectFish clears it, so one contact counts once.
    /// </summary>
    private bool m_IsObjectTouch;

    /// <summary>
    /// RandomDirection picks uniformly among these four values by their integer positions.
    /// </summary>
    private enum FishDirection
    {
        Straight,
        SlowStraight,
        Right,
        Left,
    }
    [SerializeField] private ParticleSystem[] m_StatusIcon;

    /// <summary>
    /// Index 0 marks rarity 2 and index 1 marks rarity 3 or more; see ChangeParam.
    /// </summary>
    [SerializeField] private GameObject[] m_FishRare;

    [SerializeField] private GameObject m_NewObject;

    [SerializeField] private ParticleSystem m_FishEscapeSpark;

    // Use this for initialization
    void Start()
    {
        // Caches the collider and snapshots the inspector speed as the default, before any
        // InitSetSpeed call replaces it.
        m_BoxCollider2D = GetComponent<BoxCollider2D>();
        m_UpdawnPosition = Vector2.zero;
        m_defaultSpeed = m_speed;
        m_IsSlow = false;
        m_IsCatch = false;
        m_CatchObject = null;
        m_Fishdirection = FishDirection.Straight;
    }

    private float GetHealthLerp()
    {
        // Ratio of raw item power to current health, clamped. At or below 0.2 it becomes 0, and at
        // or above 1 it becomes 1. For example, power 3 against health 10 gives 0.3. With health
        // 0, float division gives infinity, which clamps to 1.
        float l_Lerp = 1.0f * ActionControll.main.m_ItemPower / m_FishHealth;
        if (l_Lerp <= 0.2f)
        {
            l_Lerp = 0.0f;
        }
        if (l_Lerp >= 1.0f)
        {
            l_Lerp = 1.0f;
        }
        return l_Lerp;
    }
    private float GetItemPower()
    {
        // Scales item power by the effect magnification and rounds it. For example, 4 × 1.5 gives
        // 6.
        return Mathf.RoundToInt(ActionControll.main.m_ItemPower * GetEffectContent.main.GetPowerMagnification());
    }
    private Color GetHealthColor(bool _b)
    {
        // Picks a difficulty tier from power over health: 1 or more is easy, 0.3 up to 1 is
        // normal, and below 0.3 is hard. For example, power 6 against health 10 gives 0.6, which
        // is normal. The final return is reached only when the ratio is NaN, that is, when power
        // and health are both 0.
        float l_Lerp = 1.0f * GetItemPower() / m_FishHealth;
        if(l_Lerp>= 1.0f)
        {
            return (_b) ? m_EasyOrbColor : m_EasyColor;
        }
        if(l_Lerp < 1.0f && l_Lerp >=0.30f)
        {
            return (_b) ? m_NormalOrbColor : m_NormalColor;
        }
        if(l_Lerp< 0.30f)
        {
            return (_b) ? m_HardOrbColor : m_HardColor;
        }
        return m_HardColor;
    }
    private void UpdateColor()
    {
          // Recolours the glow and orb start colours every frame so they track the current health
          // tier. The orb is shown only while the put-down flag on ActionControll is set.
          ParticleSystem.MinMaxGradient l_color;
          ParticleSystem.MinMaxGradient l_orbColor;
        l_color = new ParticleSystem.MinMaxGradient();
        l_color.mode = ParticleSystemGradientMode.Color;
        l_color.color = GetHealthColor(false);
        var l_map = m_GrowEffect.main;
        l_map.startColor = l_color;
        l_orbColor = new ParticleSystem.MinMaxGradient();
        l_orbColor.mode = ParticleSystemGradientMode.Color;
        l_orbColor.color = GetHealthColor(true);
        var l_mapOrb = m_OrbEffect.main;
        l_mapOrb.startColor = l_orbColor;
        if (ActionControll.main.m_IsPutDown)
        {
            m_OrbEffect.gameObject.SetActive(true);
            m_GrowEffect.gameObject.SetActive(true);
            m_OrbEffect.Play();
            m_GrowEffect.Emit(1);
            // Eases the orb scale 20% of the remaining gap per frame, so from zero it reads 0.2,
            // then 0.36, then 0.488.
            m_OrbEffect.gameObject.transform.localScale = Vector3.Lerp(m_OrbEffect.gameObject.transform.localScale, Vector3.one, 0.2f);
        }
        else
        {
            // Hiding at zero scale makes the next showing grow in from nothing through the Lerp
            // above.
            m_OrbEffect.gameObject.transform.localScale = Vector3.zero;
            m_OrbEffect.gameObject.SetActive(false);
        }
    }
    // Update is called once per frame
    void Update()
    {
        // A caught creature only follows its catcher. Otherwise, colour is updated first, then the
        // entry-speed check, movement and turning, in that order.
        if (m_IsCatch) { CatchMove(); return; }
        UpdateColor();
        InitSpeedCheck();
        VectorMove();
        RotateUpdate();
    }
    /// <summary>
    /// Set by Init. While true, VectorMove triples speed and InitSpeedCheck waits for the creature
    /// to reach the central box.
    /// </summary>
    private bool m_IsInitSpeed;
    private void InitSpeedCheck()
    {
        if (!m_IsInitSpeed) return;
        // On reaching the box, normal speed resumes and both effects restart.
        if (IsArea()) { m_IsInitSpeed = false;    m_OrbEffect.Play();m_GrowEffect.Play();}
    }
    private void ParticleTimer()
    {
        // Emits one particle about every 0.1 seconds while caught, with the effect chosen by the
        // switch on ActionControll.
        if (m_ParticleTimer < 0.1f)
        {
            m_ParticleTimer += Time.deltaTime;
        }
        else
        {
            m_ParticleTimer = 0.0f;
            if (!ActionControll.main.m_ParticleSwitch)
            {
                m_WaveEffect.Emit(1);
            }
            else
            {
                m_HamonEffect.Emit(1);
            }
        }
    }
    public void RotateStart()
    {
        // Restores normal animation speed, undoing the tenfold speed set on capture.
        m_FishAnim.speed = 1.0f;
    }
    public void RotateEnd()
    {
        m_FishAnim.speed = 1.0f;
    }
    public void PowerEscapeCreature()
    {
        // Using up the turn budget makes CanEnd true and stops random turns. The escape is then
        // aimed away from the world origin with the rotation lock off.
        m_RotateCount = m_RotateCountLimit;
        TapReaction(Vector3.zero, false);
    }
    private void RotateUpdate()
    {
        // Locked while fleeing from a wave or a larger creature, so random turns do not fight the
        // escape heading; while slowed the creature keeps its slow speed and heading.
        if (m_RotateLock || m_IsSlow) return;
        // With the budget spent, the creature only eases back to its default speed and keeps its
        // heading. The boss gauge is not updated on this path.
        if (m_RotateCount >= m_RotateCountLimit) { m_speed = Mathf.SmoothStep(m_speed, m_defaultSpeed, 0.1f); return; }
        m_RotateTimer += Time.deltaTime;

        switch (m_Fishdirection)
        {
            case FishDirection.Straight:
                // SmoothStep at t = 0.1 moves 2.8% of the way each frame, so going from 2 toward 1
                // gives 1.972.
                m_speed = Mathf.SmoothStep(m_speed, m_defaultSpeed, 0.1f);
                break;
            case FishDirection.SlowStraight:
                m_speed = Mathf.SmoothStep(m_speed, 0.0f, 0.1f);
                break;
            case FishDirection.Right:
                m_speed = Mathf.SmoothStep(m_speed, m_defaultSpeed, 0.1f);
                // Turns by half the speed in degrees each frame. For example, speed 2 rotates 1
                // degree per frame about z.
                transform.Rotate(0.0f, 0.0f, m_speed / 2);
                break;
            case FishDirection.Left:
                m_speed = Mathf.SmoothStep(m_speed, m_defaultSpeed, 0.1f);
                transform.Rotate(0.0f, 0.0f, -m_speed / 2);
                break;
        }
        // Each time the timer passes the limit, a new direction is drawn and counted. With limit 1
        // and budget 15, that is about 15 choices over 15 seconds.
        if (m_RotateTimer >= m_RotateTimeLimit)
        {
            m_RotateTimer = 0.0f;
            m_Fishdirection = RandomDirection();
            m_RotateCount++;
        }
        if (m_IsBossCreature)
            UpdateBossEscape();
    }
    private FishDirection RandomDirection()
    {
        // Outside the central box only straight movement is chosen, so the creature keeps its
        // current heading.
        if (!IsArea()) return FishDirection.Straight;
        // The integer Random.Range excludes the maximum, giving 0 to 3 for the four values.
        int l_Number = Random.Range(0, System.Enum.GetValues(typeof(FishDirection)).Length);
        return (FishDirection)System.Enum.ToObject(typeof(FishDirection), l_Number);
    }

    private bool IsArea()
    {
        // The central box is |x| ≤ 2.5 and |y| ≤ 3.5 in world units.
        if (transform.position.x > 2.5f) return false;
        if (transform.position.x < -2.5f) return false;
        if (transform.position.y > 3.5f) return false;
        if (transform.position.y < -3.5f) return false;
        return true;
    }

    private void VectorMove()
    {
        // Local up is the forward direction, so 90° is added to the z angle. At z = 0 it moves
        // along +y, and at z = 90 it moves along -x.
        float z = transform.eulerAngles.z * Mathf.Deg2Rad;
        z += Mathf.PI / 2;
        Vector3 len = new Vector3(Mathf.Cos(z), Mathf.Sin(z), 0);
        if (!m_IsInitSpeed)
            transform.position += len * m_speed * Time.deltaTime;
        else
            transform.position += len * (m_speed * 3.0f) * Time.deltaTime;
    }

    void LineMove()
    {
        Vector2 pos = m_direction.normalized * m_speed * Time.deltaTime;
        transform.Translate(pos);
    }
    void Rotate()
    {
        // relativePosition equals m_direction, so the rotation turns local up to face that
        // direction.
        Vector3 targetPosition = transform.position + (Vector3)m_direction;
        Vector3 relativePosition = targetPosition - transform.position;

        transform.rotation = Quaternion.FromToRotation(Vector3.up, relativePosition);
    }

    public void TapToReset()
    {
        Sprite l_sprite = null;
        l_sprite = FrickManager.main.GetListCollectionSprite(m_FishInfo.creatureTypeNumber);
        // N2 gives two decimals with group separators in the current culture. For example, 12.345
        // becomes "12.35cm".
        CaptureEffect.CaptureInfo l_captureInfo = new CaptureEffect.CaptureInfo(m_FishInfo.creatureType, m_FishInfo.creatureName, m_FishInfo.creatureSize.ToString("N2") + "cm");
        // The highlight flag is true for a first capture of this type or for a new largest size;
        // otherwise it is false.
        if (FrickManager.main.IsFirstGet(m_FishInfo.creatureTypeNumber))
        {
            CaptureEffect.main.AddCaptures(l_sprite, m_FishInfo.creatureObjectSize, true, l_captureInfo, m_FishInfo.creaturePoint, m_FishInfo.creatureRare, m_IsBossCreature);
        }
        else if(FrickManager.main.IsMaxSize(m_FishInfo.creatureTypeNumber, m_FishInfo.creatureSize))
        {
            CaptureEffect.main.AddCaptures(l_sprite, m_FishInfo.creatureObjectSize, true, l_captureInfo, m_FishInfo.creaturePoint, m_FishInfo.creatureRare, m_IsBossCreature);
        }
        else
        {
            CaptureEffect.main.AddCaptures(l_sprite, m_FishInfo.creatureObjectSize, false, l_captureInfo, m_FishInfo.creaturePoint, m_FishInfo.creatureRare, m_IsBossCreature);
        }
        FrickManager.main.AddFishPoint(m_FishInfo.creaturePoint);
        FrickManager.main.AddCapture(m_FishInfo.creatureTypeNumber, m_FishInfo.creatureSize, m_FishInfo.creatureWeight, m_FishInfo.creatureRare, m_FishInfo.creatureName);
        GetEffectContent.main.SetGetEffect(l_sprite,m_FishInfo.creatureName, m_FishInfo.creatureRare);
        // Ends any running escape on its next step and restores the default speed before the
        // creature is passed on.
        EscapeStop();
        // A boss removes its health display; other creatures go to the spawner's Repop.
        if(m_IsBossCreature)
        {
            GameInfoUI.main.DestroyHealthCore();
        }
        else
        {
            FishSpawner.Instance.Repop(this);
        }
    }
    public void ChangeColor(Color _color)
    {
        foreach(var color in m_Spriterenderer)
        {
            color.color = _color;
        }
    }

    public void SetFishInfo(FrickCreatureInfo _object)
    {
        m_FishInfo = _object;
        // Shows the "new" marker only when the collection has never counted this creature id.
        if(SingletonMonoBehaviour<CollectionCore>.Instance.GetCreatureTotalCount(_object.creatureId)==0)
        {
            m_NewObject.SetActive(true);
            m_NewObject.GetComponent<ParticleSystem>().Play();
        }
        else
        {
            m_NewObject.SetActive(false);
        }
    }
    public FrickCreatureInfo GetFishInfo()
    {
        return m_FishInfo;
    }
    [SerializeField]
    private GameObject m_EffectObject;
    private void ShadowSet(ShadowType _type)
    {
        // ChangeParam can call this before Start has cached the collider, so it is fetched here
        // when missing.
        if (m_BoxCollider2D == null)
        {
            m_BoxCollider2D = GetComponent<BoxCollider2D>();
        }
        // Each shape sets the animator controller, effect anchor, and collider offset and size. A
        // shape not listed leaves the previous settings in place.
        switch (_type)
        {
            //w0.06 h0.13,w 0.3 h 1.04
            case ShadowType.NormalFish:
                m_FishAnim.runtimeAnimatorController = m_RuntimeAnim[0];
                m_EffectObject.transform.localPosition = new Vector3(0.055f, 0.3f);
                m_BoxCollider2D.offset = new Vector2(0.06f,0.13f);
                m_BoxCollider2D.size = new Vector2(0.3f, 1.04f);
                break;
            //w0.06 h 0 , w0.5 h 2
            case ShadowType.BigFish:
                m_FishAnim.runtimeAnimatorController = m_RuntimeAnim[1];
                m_EffectObject.transform.localPosition = new Vector3(0.028f, 0.226f);
                m_BoxCollider2D.offset = new Vector2(0.06f, 0.0f);
                m_BoxCollider2D.size = new Vector2(0.5f, 2);
                break;
            //w 0, h 0.02 , w0.3 h0.5
            case ShadowType.Bug:
                m_FishAnim.runtimeAnimatorController = m_RuntimeAnim[2];
                m_EffectObject.transform.localPosition = new Vector3(0, 0);
                m_BoxCollider2D.offset = new Vector2(0, 0.02f);
                m_BoxCollider2D.size = new Vector2(0.3f, 0.5f);
                break;
            //w 0.03,h 0.45 , w 0.4 ,h0.5
            case ShadowType.Flog:
                m_FishAnim.runtimeAnimatorController = m_RuntimeAnim[3];
                m_EffectObject.transform.localPosition = new Vector3(0.027f, 0.416f);
                m_BoxCollider2D.offset = new Vector2(0.030f, 0.45f);
                m_BoxCollider2D.size = new Vector2(0.4f, 0.5f);
                break;
            //w0,h0.04, w0.7, h0.7
            case ShadowType.Turtle:
                m_FishAnim.runtimeAnimatorController = m_RuntimeAnim[4];
                m_EffectObject.transform.localPosition = new Vector3(-0.027f, 0.074f);
                m_BoxCollider2D.offset = new Vector2(0, 0.040f);
                m_BoxCollider2D.size = new Vector2(0.7f, 0.7f);
                break;
            case ShadowType.Crab:
                m_FishAnim.runtimeAnimatorController = m_RuntimeAnim[5];
                m_EffectObject.transform.localPosition = new Vector3(-0.015f, -0.020f);
                m_BoxCollider2D.offset = new Vector2(0, 0.040f);
                m_BoxCollider2D.size = new Vector2(0.4f,0.4f);
                break;
            case ShadowType.Tanishi:
                m_FishAnim.runtimeAnimatorController = m_RuntimeAnim[6];
                m_EffectObject.transform.localPosition = new Vector3(0.044f, -0.057f);
                m_BoxCollider2D.offset = new Vector2(0.00f, -0.05f);
                m_BoxCollider2D.size = new Vector2(0.4f, 0.4f);
                break;
            case ShadowType.Unagi:
                m_FishAnim.runtimeAnimatorController = m_RuntimeAnim[7];
                m_EffectObject.transform.localPosition = new Vector3(-0.032f, 0.359f);
                m_BoxCollider2D.offset = new Vector2(0, 0.040f);
                m_BoxCollider2D.size = new Vector2(0.2f, 1.5f);
                break;



        }
    }
    public void ChangeParam(int _health ,float _speed ,int _rare,bool _boss,ShadowType _sType)
    {
        // Sets both the limit and the current health, so the new value applies at once.
        m_FishHealthLimit = _health;
        m_FishHealth = m_FishHealthLimit;
        // For example, a speed argument of 0.8 gives an escape start speed of 4.
        m_escapeSpeedMagnification = _speed * 5;
        if (_rare == 2)
        {
            m_FishRare[0].SetActive(true);
            m_FishRare[0].GetComponent<ParticleSystem>().Play();
            m_FishRare[1].SetActive(false);
        }
        else if (_rare >= 3)
        {
            m_FishRare[0].SetActive(false);
            m_FishRare[1].SetActive(true);
            m_FishRare[1].GetComponent<ParticleSystem>().Play();
        }
        else
        {
            m_FishRare[0].SetActive(false);
            m_FishRare[1].SetActive(false);
        }
        m_IsBossCreature = _boss;
        ShadowSet(_sType);
    }
    public void SetZPosition(float _z)
    {
        m_Zposition = _z;
    }
    public float GetZpositon()
    {
        return m_Zposition;
    }

    private void RotateInit()
    {
        // The turn budget draws an integer from 10 to 19, since the maximum is excluded.
        m_RotateTimer = -1.0f;
        m_RotateTimeLimit = 1.0f;
        m_RotateCount = 0;
        m_RotateCountLimit = Random.Range(10, 20);
    }

    public void Init()
    {
        // Resets capture, sticking, turning and entry state for a reused creature. Speeds are left
        // to InitSetSpeed.
        m_isIntoScreen = false;                 //画面内に入ったかどうかのフラグを初期化
        m_once = false;
        m_escapeEnd = false;
        m_FishHealth = m_FishHealthLimit;
        m_IsCatch = false;
        m_CatchObject = null;
        m_FishAnim.speed = 1.0f;
        m_IsStick = false;
        m_StickLerp = 0.0f;
        RotateInit();
        m_Fishdirection = FishDirection.Straight;
        m_IsInitSpeed = true;
        foreach (var color in m_Spriterenderer)
        {
            // Order 2 matches ChangeOrder(false).
            color.sortingOrder = 2;
        }
    }
    public void FishTurn()
    {
        // Flips the heading and cancels any ongoing turn or slowdown state.
        transform.Rotate(0.0f, 0.0f, 180.0f);
        m_Fishdirection = FishDirection.Straight;
    }
    public void FishCenterTurn(Vector2 _pos)
    {
        // Aims at the given point through the Direction setter, which rotates immediately.
        Direction = _pos - new Vector2(transform.position.x, transform.position.y);
    }

    public bool m_IsBossCreature = false;
    //fish 接触処理
    void OnTriggerEnter2D(Collider2D _collider)
    {
        if (_collider.gameObject.CompareTag("Fish"))
        {
            // Flees only from creatures whose x scale is more than 2 larger. For example, own
            // scale 1 and other 3.5 triggers an escape, while 3 does not.
            if (_collider.gameObject.transform.localScale.x > transform.localScale.x + 2)
            {
                TapReaction(_collider.gameObject.transform.position, true);
            }
        }
    }

    public void TapReaction(Vector3 _tapPosition, bool _isWave)
    {
        // Slowed creatures ignore disturbances.
        if (m_IsSlow) return;
        m_RotateLock = _isWave;
        // The 10% growth compounds: after three reactions the default speed is 1.331 times its
        // starting value.
        m_speed *= 1.1f;
        m_defaultSpeed *= 1.1f;
        m_escapeSpeedMagnification *= 1.1f;
        // A running escape is stopped and the speed reset before a new one starts, so only one
        // escape coroutine runs at a time.
        if (m_escapeCoroutine != null)
        {
            //中断
            StopCoroutine(m_escapeCoroutine);
            ChangeSpeed(m_defaultSpeed);
            m_escapeCoroutine = null;
        }
        // コルーチン開始
        m_escapeCoroutine = StartCoroutine(FishEscape(_tapPosition, m_escapeSpeedMagnification, m_escapeTime));
    }
    // 逃走開始
    IEnumerator FishEscape(Vector3 _targetPosition, float _speedMaginfication, float _escapeTime)
    {
        // 方向を計算
        Vector2 dir = transform.position - _targetPosition;

        // The heading points from the disturbance to the creature, so it swims directly away.
        Direction = dir;
        m_FishEscapeSpark.Play();
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("Escape");
        float timer = 0.0f;

        while (true)
        {
            // Speed falls linearly from the start value to the default over the escape time. For
            // example, 4 toward 1 over 1 s reads 2.5 at 0.5 s.
            ChangeSpeed(Mathf.Lerp(_speedMaginfication, m_defaultSpeed, timer / _escapeTime));
            timer += Time.deltaTime;

            if (timer >= _escapeTime)
            {
                ChangeSpeed(m_defaultSpeed);
                m_escapeCoroutine = null;
                m_RotateLock = false;
                yield break;
            }

            if (m_escapeEnd)
            {
                ChangeSpeed(m_defaultSpeed);
                m_escapeEnd = false;
                m_escapeCoroutine = null;
                m_RotateLock = false;
                yield break;
            }
            yield return null;
        }
    }

    public void StartFishSlow()
    {
        // Stops an escape without the default-speed restore. Speed then holds at 0.1, because
        // RotateUpdate skips easing while slowed.
        m_IsSlow = true;
        //逃走中なら中断して遅くする
        if (m_escapeCoroutine != null)
        {
            StopCoroutine(m_escapeCoroutine);
            m_escapeCoroutine = null;
            m_RotateLock = false;
        }
        ChangeSpeed(0.1f);
    }
    public void EndFishSlow()
    {
        m_IsSlow = false;
        ChangeSpeed(m_defaultSpeed);
    }

    private void PopupIcon()
    {
    }
    public void OutObjectFish()
    {
        m_IsObjectTouch = false;
    }

    private void UpdateBossHealth()
    {
        // Refreshes the boss health bar from current and maximum health.
        GameInfoUI.main.UpdateHealthGauge(m_FishHealth, m_FishHealthLimit);
    }
    private void UpdateBossEscape()
    {
        // Elapsed time is the timer plus one limit per completed turn. For example, count 5, timer
        // 0.4 and limit 1 give 5.4 of 15.
        GameInfoUI.main.UpdateEscapeGauge(m_RotateTimer + (m_RotateTimeLimit * m_RotateCount), m_RotateTimeLimit * m_RotateCountLimit);
    }

    public bool IsCatchFish(GameObject _g,int _power)
    {
        if (m_IsObjectTouch) return false;
        // The creature survives only while health is strictly greater than power. Health 10
        // against power 4 leaves 6 and it flees, while health 4 against power 4 is a catch.
        if (m_FishHealth - 0 > _power)
        {
            m_FishHealth -= _power;
            if (m_FishHealth < 0) m_FishHealth = 0;
            TapReaction(_g.transform.position, true);
            PopupIcon();
            m_IsObjectTouch = true;
            if(m_IsBossCreature)
            {
                UpdateBossHealth();
            }
            return false;
        }
        else
        {
            m_IsCatch = true;
            m_FishHealth = 0;
            if (m_IsBossCreature)
            {
                UpdateBossHealth();
                StartCoroutine(BossCatchSlowMotion());
            }
            // Icon scale grows with power magnification. For example, 1.5 gives 4.5.
            float l_size = 3.0f* GetEffectContent.main.GetPowerMagnification();
            m_StatusIcon[0].gameObject.transform.localScale = new Vector3(l_size, l_size, l_size);
            m_StatusIcon[0].Play();
            m_FishAnim.speed = 10.0f;
            m_CatchObject = _g;
            // Stored relative to the catcher so CatchMove can keep the creature where it was
            // grabbed.
            m_CatchPosition = _g.transform.position - this.transform.position;
            return true;
        }

    }

    private IEnumerator BossCatchSlowMotion()
    {
        SingletonMonoBehaviour<SoundManager>.Instance.volume.se = 0.7f;
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("16Rescure_BossEnd");
        // Slows game time to 10% for one real second. WaitForSecondsRealtime ignores timeScale, so
        // the wait is not stretched.
        Time.timeScale = 0.1f;
        yield return new WaitForSecondsRealtime(1.0f);
        Time.timeScale = 1.0f;
    }

    public bool GetCatchStutas()
    {
        return m_IsCatch;
    }

    //other
    public void ChangeOrder(bool _b)
    {
        // Order 12 draws above other creatures; 2 is the normal order.
        int l_order = (_b) ? 12 : 2;
        foreach (var color in m_Spriterenderer)
        {
            color.sortingOrder = l_order;
        }
    }

    private bool m_IsStick = false;
    private float m_StickLerp = 0.0f;
    private float m_StickSpeed;
    /// <summary>
    /// Switches CatchMove to pulling the creature onto the catcher. The argument is the fraction
    /// per second, so 2 completes in 0.5 s.
    /// </summary>
    public void IsStick(float _speed)
    {
        m_StickSpeed = _speed;
        m_IsStick = true;
    }
    public void CatchMove()
    {
        if(m_IsStick==false)
            transform.position = m_CatchObject.transform.position - m_CatchPosition;
        else
        {
            m_StickLerp += Time.deltaTime * m_StickSpeed;
            if (m_StickLerp >= 1.0f) m_StickLerp = 1.0f;
            // Blends from the grabbed offset to the catcher's centre as the fraction grows, then
            // holds at the centre.
            transform.position = Vector3.Lerp(m_CatchObject.transform.position - m_CatchPosition, m_CatchObject.transform.position, m_StickLerp);
        }
        m_SplashEffect.Play();
        ParticleTimer();
    }

    private bool CheckWaveEscapeArea(bool _switch)
    {
        // A true wave affects creatures with x above 1.5, and a false wave affects those below
        // -1.5.
        if(transform.position.x > 1.5f && _switch) return true;
        if(transform.position.x < -1.5f && _switch == false) return true;
        return false;
    }
    public void WaveEffect(bool _switch)
    {
        bool l_check = CheckWaveEscapeArea(_switch);
        if (l_check == false) return;
        if(_switch)
        {
            // The disturbance point is placed at x = ±4 on the creature's row. A creature at x = 2
            // gets the heading (-2, 0), so it is pushed toward the centre.
            TapReaction(new Vector3(4.0f, transform.position.y,0),true);
        }
        else
        {
            TapReaction(new Vector3(-4.0f, transform.position.y, 0), true);
        }

    }


    public void EscapeStop()
    {
        m_escapeEnd = true;
        // Speed is restored at once, and a running escape sees the flag on its next step.
        ChangeSpeed(m_defaultSpeed);
    }

    public void ChangeScale(Vector2 _scale)
    {
        // The z scale copies y so the depth scale follows the height.
        this.transform.localScale = new Vector3(_scale.x, _scale.y, _scale.y);
    }


    public void InitSetSpeed(float _speed)
    {
        // Sets both the baseline and the current speed, clearing any growth added by earlier
        // reactions.
        m_defaultSpeed = _speed;
        ChangeSpeed(m_defaultSpeed);
    }

    public void ChangeSpeed(float _speed)
    {
        m_speed = _speed;
    }


    public bool IntoScreen { get { return m_isIntoScreen; } }                         // 画面内に入ったかのフラグ
    public bool CanRepop
    {
        get
        {
            // Caught creatures are never recycled; others qualify once outside a box of 6 units
            // from the origin.
            if (GetCatchStutas()) return false;
            if (transform.position.x > 6.0f) return true;
            if (transform.position.x < -6.0f) return true;
            if (transform.position.y > 6.0f) return true;
            if (transform.position.y < -6.0f) return true;
            return false;
        }
    }

    public bool CanEnd
    {
        get
        {
            // A boss in the tutorial's boss wave never ends. Otherwise, a creature ends once its
            // turn budget is spent.
            if (FrickManager.main.m_IsTutorial && FishSpawner.Instance.m_IsBossWave && m_IsBossCreature) return false;
            if (m_RotateCount >= m_RotateCountLimit) return true;
            return false;
        }
    }
    public Vector2 Direction
    {
        get { return m_direction; }
        set
        {
            // Setting a direction rotates the creature at once to face it.
            m_direction = value;
            Rotate();
        }
    }
}
