/*
 * Queues capture requests and hands them out, at most one per frame, to a pool of 100
 * CaptureCreature objects created in Awake. AddCaptures appends one entry to each of seven
 * parallel lists. PlayEffect reads index 0 of them all, starts a free creature with it, then
 * removes index 0 from every list so they stay aligned. A gate lets only one first-capture
 * showcase run at a time, and a five-second cooldown limits capture voices.
 */
using System.Collections.Generic;
using UnityEngine;

public class CaptureEffect : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; the creatures reach this object through it.
    /// </summary>
    public static CaptureEffect main;

    [SerializeField] GameObject m_CaptureCreatureObject;

    List<CaptureCreature> m_creaturelist = new List<CaptureCreature>();
    List<Sprite> m_captureList = new List<Sprite>();
    List<Vector2> m_captureSizeList = new List<Vector2>();
    List<bool> m_captureNewList = new List<bool>();
    List<CaptureInfo> m_captureInfoList = new List<CaptureInfo>();
    List<int> m_capturePointList = new List<int>();
    List<bool> m_captureIsBossList = new List<bool>();
    List<int> m_captureRareList = new List<int>();

    /// <summary>
    /// Slot where the next free-slot search begins.
    /// </summary>
    int m_CaptureNum = 0;

    /// <summary>
    /// True while a first-capture showcase runs; creatures clear it through SwitchEffective when
    /// they finish.
    /// </summary>
    bool m_IsEffective = false;

    float m_CaptureVoiceTimer;

    public bool m_CanVoice;


    public class CaptureInfo
    {
        public CreatureType type;
        public string name;
        public string size;

        public CaptureInfo(CreatureType _type,string _name,string _size)
        {
            type = _type;
            name = _name;
            size = _size;
        }
    }


    void Awake()
    {
        main = this;
        Init();
    }

    private void Start()
    {
        m_CanVoice = true;
    }

    void Update()
    {
        CreatureEffect();
        VoiceTimer();
    }

    void VoiceTimer()
    {
        if (m_CanVoice) return;

        m_CaptureVoiceTimer += Time.deltaTime;

        // Re-enables the voice once more than five seconds have passed since VoiceReset.
        if (m_CaptureVoiceTimer> 5f)
        {
            m_CanVoice = true;
        }
    }
    public void VoiceReset()
    {
        m_CaptureVoiceTimer = 0f;
        m_CanVoice = false;
    }

    void Init()
    {
        for (int i = 0; i < 100; i++)
        {
            // Spawned at y -1000, the same parking spot creatures return to when their animation
            // ends.
            GameObject getCreature = Instantiate(m_CaptureCreatureObject, new Vector3(0f, -1000f, 0f), Quaternion.identity);
            getCreature.transform.SetParent(this.transform);
            m_creaturelist.Add(getCreature.GetComponent<CaptureCreature>());
        }


    }

    void CreatureEffect() 
    {
        if (m_captureList.Count <= 0)
        {
            return;
        }

        PlayEffect();
    }

    void PlayEffect()
    {
        // Searches from m_CaptureNum to the end of the pool; slots before it are not checked in
        // this pass.
        for (int i =  m_CaptureNum; i < m_creaturelist.Count; i++)
        {
            if (m_creaturelist[i].IsPlay())
            {
                continue;
            }

            // While a showcase runs, a queued first capture waits at the head. Only index 0 is
            // read, so everything queued behind it waits too.
            if (m_IsEffective&& m_captureNewList[0])
            {
                continue;
            }

            m_creaturelist[i].Action(m_captureList[0], m_captureSizeList[0],m_captureRareList[0], m_captureNewList[0],m_captureIsBossList[0]);
            // Points and labels are set after Action; the coroutine reads them only at its end,
            // after at least one yield.
            m_creaturelist[i].SetPoint(m_capturePointList[0]);

            if (m_captureNewList[0])
            {
                m_IsEffective = m_captureNewList[0];

            }

            m_creaturelist[i].SetSize(m_captureInfoList[0]);
            m_captureList.RemoveAt(0);
            m_captureSizeList.RemoveAt(0);
            m_captureNewList.RemoveAt(0);
            m_captureInfoList.RemoveAt(0);
            m_capturePointList.RemoveAt(0);
            m_captureIsBossList.RemoveAt(0);
            m_captureRareList.RemoveAt(0);
   
            // The next search starts at the slot just used, which is now busy and gets skipped;
            // after slot 99 the search restarts at 0.
            m_CaptureNum = i;

            if (m_CaptureNum >= m_creaturelist.Count-1)
            {
                m_CaptureNum = 0;
            }


            // Stops after one dispatch, so each frame starts at most one creature.
            break;


        }
    }

    public void AddCaptures(Sprite _s,Vector2 _size,bool _b, CaptureInfo _info,int _point, int _rare, bool _boss)
    {
        m_captureList.Add(_s);
        m_captureSizeList.Add(_size);
        m_captureNewList.Add(_b);
        m_captureInfoList.Add(_info);
        m_capturePointList.Add(_point);
        m_captureIsBossList.Add(_boss);
        m_captureRareList.Add(_rare);
    }

    public void SwitchEffective(bool _isEffecttive)
    {
        m_IsEffective = _isEffecttive;
    }
}
