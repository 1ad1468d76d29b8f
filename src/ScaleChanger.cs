/*
 * Animates the object's scale from a remembered default toward a target. It can do this over time
 * with a coroutine driven by a Timer, or directly at a given rate. Only one timed change runs at a
 * time, and DefaultScale makes the current scale the new starting point.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ScaleChanger : MonoBehaviour
{
    public float m_changeFinishTime;
    private Vector2 m_defaultScale;

    private Timer m_timer;

    private IEnumerator m_currentCoroutine = null; 

    // Start is called before the first frame update
    void Start()
    {
        m_defaultScale = transform.localScale;
        m_timer = new Timer(m_changeFinishTime, TimerMode.COUNTUP);
    }

    /// <summary>
    /// スケール変換を行う
    /// </summary>
    /// <param name="_targetScale"></param>
    /// <param name="_finishTime"></param>
    public bool StartChangeScale(Vector2 _targetScale, float _finishTime = -1)
    {
        // While a change is in progress, a new call returns false and the running change
        // continues.
        if(m_currentCoroutine != null )
        {
            return false;
        }

        m_currentCoroutine = TimeChangeScale(_targetScale, _finishTime);
        StartCoroutine(m_currentCoroutine);

        return true;
    }

    private IEnumerator TimeChangeScale(Vector2 _targetScale, float _finishTime)
    {
        // A negative time keeps the timer's current setting. That setting starts as
        // m_changeFinishTime and keeps any earlier override.
        if (_finishTime >= 0)
        {
            m_timer.SetSettingTime(_finishTime);
        }

        while(true)
        {
            m_timer.TimeUpdate();

            // The rate runs from 0 to 1, so with a 2-second setting the scale is halfway after 1
            // second. Converting the Vector2 result to localScale sets z to 0.
            transform.localScale = Vector2.Lerp(m_defaultScale, _targetScale, m_timer.GetRate());

            if (m_timer.Finish())
            {
                // Restarts the timer and frees the slot, so a later StartChangeScale runs again.
                m_timer.Init();
                m_currentCoroutine = null;
                break;
            }

            yield return null;
        }
    }

    public void ChangeScaleLerp(Vector2 _targetScale, float _rate)
    {
        transform.localScale = Vector2.Lerp(m_defaultScale, _targetScale, _rate);
    }

    public void DefaultScale()
    {
        m_defaultScale = transform.localScale;
    }
}
