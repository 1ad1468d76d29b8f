/*
 * Spins a UI reel with decaying speed. AddSpeed adds 5° per frame, capped at 30. Each Update
 * subtracts 0.5 before rotating, so one call spins 9 frames, from 4.5° down to 0.5°.
 */
using UnityEngine;

public class ZibikiReelAnimation : MonoBehaviour
{
    [SerializeField] private RectTransform m_ReelCenter = default;

    float m_ReelSpeed = 0f;

    private void Update()
    {
        RotateReel();
    }

    public void AddSpeed()
    {
        m_ReelSpeed += 5f;

        if(m_ReelSpeed > 30f) { m_ReelSpeed = 30f; }
    }

    private void RotateReel()
    {
        if (m_ReelSpeed > 0f)
        {
            m_ReelSpeed -= 0.5f;
        }

        if (m_ReelSpeed <= 0f) { return; }

        m_ReelCenter.Rotate(0f, 0f, m_ReelSpeed);
    }
}
