/*
 * Maps a y position to a scale by linear interpolation: the minimum y gives the maximum scale, and
 * the maximum y gives the minimum scale.
 */
using UnityEngine;

public class ScaleChangeInPars
{
    float m_maxScale;
    float m_minScale;

    float m_maxPositionY;
    float m_minPositionY;

    public ScaleChangeInPars(float _maxScale,float _minScale,float _maxY,float _minY)
    {
        m_maxScale = _maxScale;
        m_minScale = _minScale;
        m_maxPositionY = _maxY;
        m_minPositionY = _minY;
    }
    public float ScaleRate(float _posY)
    {
        float rate = (_posY - m_minPositionY) / (m_maxPositionY - m_minPositionY);
        // Mathf.Lerp clamps the rate to 0..1, so positions outside the range give the end scales.
        // For example, with y from 0 to 10 and scales 2 to 1, y = 5 gives 1.5.
        return Mathf.Lerp(m_maxScale, m_minScale, rate);
    }
}
