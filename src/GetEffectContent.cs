/*
 * Drives three capture displays. Queued "get" pop-ups are released on a frame interval and cycle
 * through a pool of GetEffectNode objects. Each release plays a rarity sound and raises a combo
 * counter whose gauge drains over m_ComboLimitTime seconds. Event panels show one at a time, and
 * NextEvent, passed along as a callback, starts the next queued one. GetPowerMagnification also
 * exposes the combo count as a power multiplier.
 */
using TMPro;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class GetEffectContent : MonoBehaviour
{
    public static GetEffectContent main;

    [SerializeField] GameObject m_ComboObject;
    [SerializeField] Image m_ComboGauge;
    [SerializeField] TextMeshProUGUI m_ComboText;
    [SerializeField] Animator m_ComboAnim;
    [SerializeField] float m_ComboLimitTime;
    [SerializeField] Color32 m_StartComboColor;
    [SerializeField] Color32 m_EndComboColor;
    [SerializeField] Color32 m_StartGaugeColor;
    [SerializeField] Color32 m_EndGaugeColor;

    [SerializeField] GameObject m_GetEffectPrefab;
    [SerializeField] int m_GetEffectMaxCreateCount;
    /// <summary>
    /// Number of frames to wait between pop-ups.
    /// </summary>
    [SerializeField] int m_GetEffectInterval;

    [SerializeField] GetEventContentNode m_EventContent;
    [SerializeField] Animator m_EventAnim;
    /// <summary>
    /// True while the event panel holds an entry; queued entries wait until NextEvent clears it.
    /// </summary>
    bool m_IsPlay = false;
    [SerializeField] GameObject[] m_ComboEffects;

    List<GetEffectNode> m_GetEffectNodeList = new List<GetEffectNode>();
    List<GetEffectInfo> m_GetEffectInfoList = new List<GetEffectInfo>();
    List<GetEventContentNode.GetEventContent> m_EventContentWaitingList = new List<GetEventContentNode.GetEventContent>();

    /// <summary>
    /// Frame counter for the pop-up interval, reset on each release and on each new request.
    /// </summary>
    int m_GetEffectCount = 0;
    /// <summary>
    /// Ring index of the next pool node to use.
    /// </summary>
    int m_EffectCount = 0;

    float m_ComboTimer;
    int m_ComboCount = 0;

    void Awake()
    {
        main = this;
        Init();
    }

    void Update()
    {
        UpdateTimer();
        UpdateComboTimer();
    }

    void Init()
    {
        m_EffectCount = 0;

        for (int i = 0; i < m_GetEffectMaxCreateCount; i++)
        {
            GameObject createObject = Instantiate(m_GetEffectPrefab, Vector3.zero, Quaternion.identity);

            createObject.transform.SetParent(this.transform);

            createObject.transform.localScale = Vector3.one;     
            createObject.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;

            m_GetEffectNodeList.Add(createObject.GetComponent<GetEffectNode>());
        }
    }

    void ResetCounter()
    {
        m_EffectCount = 0;
    }
    /// <summary>
    /// Resets the ring index and closes every node's animation.
    /// </summary>
    void EffectEnd()
    {
        m_EffectCount = 0;

        foreach (GetEffectNode gen in m_GetEffectNodeList)
        {
            gen.EndAnim();
        }
    }

    void UpdateComboTimer()
    {
        if (m_ComboTimer>= m_ComboLimitTime)
        {
            return;
        }
        m_ComboTimer += Time.deltaTime;

        // The gauge drains from full to empty as the timer nears the limit.
        m_ComboGauge.fillAmount = 1f - m_ComboTimer / m_ComboLimitTime;

        // Past the limit the combo ends: the count resets, its display closes and the max effects
        // turn off. The first check then skips this method until the next combo restarts the
        // timer.
        if (m_ComboTimer <= m_ComboLimitTime)
        {
            return;
        }

        SwitchComboObject(false);
        ComboEffectSwitch(false);

    }

    void SwitchComboObject(bool _switch)
    {
        if (!_switch)
        {
            m_ComboCount = 0;
            m_ComboAnim.SetBool("IsPlay", false);
        }
        else
        {
            // If the display is already up, the current state restarts from time 0, so each new
            // combo replays its pop animation.
            if (m_ComboAnim.GetBool("IsPlay")==false)
            {
                m_ComboAnim.SetBool("IsPlay", true);
            }
            else
            {
                AnimatorStateInfo asi = m_ComboAnim.GetCurrentAnimatorStateInfo(0);
                m_ComboAnim.Play(asi.nameHash, 0, 0f);
            }
        }
    }

    void ComboEffect()
    {
        FrickEffectManager.main.PlayEffect(m_ComboObject.transform.position + new Vector3(0.8f,0f,0f), new Vector3(2f, 2f, 2f), FrickEffectManager.ParticleType.Combo);

    }

    void SetCombo()
    {
        SwitchComboObject(true);
        m_ComboCount++;
        m_ComboTimer = 0f;
        ComboEffect();

        UpdateComboColor();

        // Counts 1 to 9 show "NCombo!". From 10 on the text stays "Max!" and the max effects
        // switch on, while the count keeps rising.
        if (m_ComboCount<10)
        {
            m_ComboText.text = m_ComboCount+"Combo!";
        }
        else
        {
            m_ComboText.text = "Max!";
            ComboEffectSwitch(true);
        }
    }

    void ComboEffectSwitch(bool _switch)
    {
        foreach (GameObject go in m_ComboEffects)
        {
            go.SetActive(_switch);
        }
    }

    void UpdateComboColor()
    {       
        // Combo 5 gives 0.5, halfway between the start and end colours. Lerp clamps, so 10 and
        // above use the end colours.
        float lerpValue = 1f * m_ComboCount / 10f;

        m_ComboText.faceColor = Color32.Lerp(m_StartComboColor,m_EndComboColor,lerpValue);
        m_ComboGauge.color = Color.Lerp(m_StartGaugeColor, m_EndGaugeColor, lerpValue);
    }

    void UpdateTimer()
    {
        // With an interval of 3, the counter climbs from 0 to 3 over three frames and the fourth
        // frame releases a pop-up, so releases are interval plus one frames apart.
        if (m_GetEffectCount < m_GetEffectInterval)
        {
            m_GetEffectCount++;
         
        }
        else if(m_GetEffectCount >= m_GetEffectInterval)
        {
            if (m_GetEffectInfoList.Count <= 0)
            {
                return;
            }
            SetCombo();
            ApperGetEffect(m_GetEffectInfoList[0]);
            m_GetEffectInfoList.RemoveAt(0);
            m_GetEffectCount = 0;


        }
    }

    /// <summary>
    /// Adds a tenth per combo to 1, clamped at 2: combo 3 gives 1.3, combo 12 gives 2.
    /// </summary>
    public float GetPowerMagnification()
    {
        float lerpValue = 1f * m_ComboCount / 10f;
        return Mathf.Lerp(1f, 2f, lerpValue);

    }

    public Color GetComboColor()
    {
        return Color.white;
    }

    struct GetEffectInfo
    {
        public Sprite fishSprite;
        public string fishName;
        public int fishRare;

        public GetEffectInfo(Sprite _s,string _name,int _fishrare)
        {
            fishSprite = _s;
            fishName = _name;
            fishRare = _fishrare;
        }

    }

    void ApperGetEffect(GetEffectInfo _gei)
    {
        // Sibling index 0 draws the node first, beneath the other nodes.
        m_GetEffectNodeList[m_EffectCount].gameObject.transform.SetSiblingIndex(0);

        m_GetEffectNodeList[m_EffectCount].UpdateFishInfo(_gei.fishSprite, _gei.fishName);


        // Only rarities 1 to 3 play a sound; other values show silently.
        switch (_gei.fishRare)
        {
            case 1:
                SoundManager.Instance.PlaySe("10Rescure_CreatureRescure1");
                break;
            case 2:
                SoundManager.Instance.PlaySe("11Rescure_CreatureRescure2");
                break;
            case 3:
                SoundManager.Instance.PlaySe("12Rescure_CreatureRescure3");
                break;


        }

        m_EffectCount++;

        if (m_EffectCount >= m_GetEffectNodeList.Count)
        {
            m_EffectCount = 0;
        }

    }

    public void SetGetEffect(Sprite _s,string _name,int _rare)
    {
        // Requests are ignored during a boss wave.
        if (FishSpawner.Instance.m_IsBossWave)
        {
            return;
        }

        // Restarting the counter means a steady stream of requests holds back releases until it
        // pauses for a full interval.
        m_GetEffectCount = 0;
        GetEffectInfo gei = new GetEffectInfo(_s, _name, _rare);
        m_GetEffectInfoList.Add(gei);


    }

    public void SetGetEventEffect(Sprite _s,string _name,CreatureType _type,string _size,string _weight,string _message)
    {
        GetEventContentNode.GetEventContent gec = new GetEventContentNode.GetEventContent(_s,_name,_type,_size,_weight,_message);
        m_EventContentWaitingList.Add(gec);
        PlayEvent();
    }

    void PlayEvent()
    {
        if (m_IsPlay)
        {
            return;
        }

        m_IsPlay = true;
        // The flag is set before the hand-off, so a request arriving meanwhile only queues.
        m_EventContent.UpdateFishInfo(m_EventContentWaitingList[0],NextEvent);
        m_EventContentWaitingList.RemoveAt(0);
    }

    void NextEvent()
    {
        m_IsPlay = false;
        // With an empty queue the flag stays false, so the next SetGetEventEffect starts its entry
        // at once.
        if (m_EventContentWaitingList.Count <=0)
        {
            return;
        }
        PlayEvent();
    }
}
