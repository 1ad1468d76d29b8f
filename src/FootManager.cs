/*
 * Applies foot data to five fixed foot parts plus extra parts built from a prefab, then starts a
 * global coroutine that animates all of them in bursts separated by random pauses. Each ReferData
 * call first tears down the previous coroutine object and extra parts, so data can be reapplied.
 * When the data is marked unused, the parts are cleared and nothing restarts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FootManager : MonoBehaviour, IReferData<FootData>
{
    [SerializeField]
    private FootController m_front_left;
    [SerializeField]
    private FootController m_front_right;
    [SerializeField]
    private FootController m_back_left;
    [SerializeField]
    private FootController m_back_right;
    [SerializeField]
    private FootController m_tail;
    [SerializeField]
    private GameObject m_prefab;

    private List<GameObject> m_extensions;
    private List<FootController> m_foots;
    private Vector2 m_animationInterval;
    private float m_animationTime;
    private GameObject m_animCoroutine;
    private bool first = true;

    private void Awake()
    {
        m_extensions = new List<GameObject>();
        m_foots = new List<FootController>();
    }
    public void ReferData(FootData _data)
    {
        // Clearing happens before the use check, so unused data still removes old extras and
        // sprites.
        Init();
        if (!_data.m_use) return;
        gameObject.SetActive(true);
        m_front_left.DataSet(_data.m_front_left);
        m_front_right.DataSet(_data.m_front_right);
        m_back_left.DataSet(_data.m_back_left);
        m_back_right.DataSet(_data.m_back_right);
        m_tail.DataSet(_data.m_tail);

        m_animationInterval = _data.m_animationInterval;
        m_animationTime = _data.m_animationTime;
        // The fixed parts are listed first, because Create then appends each new extension to this
        // same list.
        AddFootController();
        if (_data.m_extensions != null)
        {
            Create(_data.m_extensions);
        }
        foreach (var item in m_foots)
        {
            item.TimerInit();
        }
        // Resetting the flag makes each new run wait one second before it animates.
        first = true;
        // The returned object is kept so the next Init can destroy it.
        m_animCoroutine = GlobalCoroutine.Go(Rotation());
    }
    private void Create(List<ObjectBaseData> _data)
    {
        foreach (ObjectBaseData data in _data)
        {
            GameObject extension = Instantiate(m_prefab);
            // Extensions are parented to this manager so they move with it.
            extension.transform.SetParent(transform);
            m_extensions.Add(extension);
            FootController extendsFoots = extension.GetComponent<FootController>();
            extendsFoots.DataSet(data);
            m_foots.Add(extendsFoots);
        }
    }
    private void Init()
    {
        if (m_animCoroutine != null)
        {
            Destroy(m_animCoroutine);
        }
        foreach (var item in m_extensions)
        {
            Destroy(item);
        }
        m_extensions.Clear();
        m_front_left.Refresh();
        m_front_right.Refresh();
        m_back_left.Refresh();
        m_back_right.Refresh();
        m_tail.Refresh();
    }
    private void AddFootController()
    {
        m_foots.Clear();
        m_foots.Add(m_front_right);
        m_foots.Add(m_front_left);
        m_foots.Add(m_back_right);
        m_foots.Add(m_back_left);
        m_foots.Add(m_tail);
    }
    private IEnumerator Rotation()
    {
        if (first)
        {
            yield return new WaitForSeconds(1.0f);
            first = false;
        }
        // A count-up timer set to the animation time marks the length of one burst.
        Timer animTimer = new Timer(m_animationTime, TimerMode.COUNTUP);
        while (true)
        {
            // When a burst ends, the timer restarts and the coroutine waits a random time between
            // the interval's x and y. The parts keep their phase, so motion resumes where it
            // stopped.
            if (animTimer.Finish())
            {
                animTimer.Init();
                float interval = UnityEngine.Random.Range(m_animationInterval.x, m_animationInterval.y);
                yield return new WaitForSeconds(interval);
                continue;
            }
            animTimer.TimeUpdate();
            foreach (var item in m_foots)
            {
                item.Animation();
            }
            yield return null;
        }
    }
}
