using UnityEngine;

/// <summary>
/// Moves a pointing finger from its start position to m_TargetPos once per second, then repeats.
/// </summary>
public class TutorialFinger : MonoBehaviour
{
    [SerializeField] Vector3 m_TargetPos;

    RectTransform m_rtf;
    Vector3 m_InitPos;
    float m_timer = 0;

    // Start is called before the first frame update
    void Start()
    {
        m_rtf = GetComponent<RectTransform>();
        m_InitPos = m_rtf.anchoredPosition3D;
    }

    // Update is called once per frame
    void Update()
    {
        FingerTimer();
    }

    void FingerTimer()
    {
        // Unscaled time keeps the finger moving while TutorialStopTime has set timeScale to 0.
        m_timer += Time.unscaledDeltaTime;
        // Slerp clamps t to the range 0 to 1, so a timer just above 1 still lands on the target.
        m_rtf.anchoredPosition3D = Vector3.Slerp(m_InitPos, m_TargetPos, m_timer);
        if (m_timer > 1)
        {
            m_timer = 0;
        }
    }
}
