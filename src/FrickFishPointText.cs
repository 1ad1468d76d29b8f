/*
 * Animated point counter that counts up towards a target each frame and briefly enlarges whenever
 * a new target is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class FrickFishPointText : MonoBehaviour
{
    private Text   m_FrickText = default;

    private float  m_ScaleMagnification = default;
    private int  m_MyCount = default;
    private int  m_TargetCount = default;

    private void Awake()
    {
        m_MyCount = 0;
        m_ScaleMagnification = 1.0f;
        m_FrickText = GetComponent<Text>();
        UpdateCounter();
    }

    public void  SetTargetCount(int _count) 
    {
        m_TargetCount = _count;
        // Each new target pops the text to 1.5 scale, and ScaleCounter shrinks it back at 1 per
        // second, which takes 0.5 s.
        m_ScaleMagnification = 1.50f;
    }

    private void UpdateCounter() 
    {
        m_FrickText.text = m_MyCount.ToString();
    }

    private void AddCounter() 
    {
        // The step size shrinks near the target. Example: from 0 to 1234 it goes by 100 up to 300,
        // by 10 up to 1140, then by 1 for the last 94 frames.
        if (m_MyCount + 1000 < m_TargetCount)
        {
            m_MyCount += 100;
            UpdateCounter();
            return;
        }

        if (m_MyCount + 100 < m_TargetCount)
        {
            m_MyCount += 10;
            UpdateCounter();
            return;
        }

        // Counts only upward, so a target below the current value leaves it unchanged.
        if (m_MyCount < m_TargetCount)
        {
            m_MyCount += 1;
            UpdateCounter();
            return;
        }
    }

    private void ScaleCounter() 
    {
        if (m_ScaleMagnification > 1.0f)
        {
            m_ScaleMagnification -= Time.deltaTime; 
        }
        if (m_ScaleMagnification < 1.0f)
        {
            m_ScaleMagnification = 1.00f; 
        }
        transform.localScale = new Vector3(m_ScaleMagnification, m_ScaleMagnification, m_ScaleMagnification);
    }

    private void Update()
    {
        // Steps are per frame, so the count-up speed follows the frame rate.
        AddCounter();
        ScaleCounter();
    }
}
