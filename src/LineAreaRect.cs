/*
 * Keeps a vertical segment whose ends slide between two pairs of marker RectTransforms as a rate
 * changes, and picks random points on that segment.
 */
using UnityEngine;

public class LineAreaRect : MonoBehaviour
{
    public RectTransform m_maxBottomLimitPoint;
    public RectTransform m_maxTopLimitPoint;
    public RectTransform m_minBottomLimitPoint;
    public RectTransform m_minTopLimitPoint;

    [HideInInspector]
    public Vector3 m_currentTop, m_currentBottom;

    // Start is called before the first frame update
    void Start()
    {
        SetCurrnet(0f);
    }

    /// <summary>
    /// Rate 0 places the ends at the max markers and rate 1 at the min markers. Vector3.Lerp clamps
    /// the rate, so 0.5 gives the midpoint of each pair.
    /// </summary>
    public void SetCurrnet(float _rate)
    {
        m_currentBottom = Vector3.Lerp(m_maxBottomLimitPoint.position, m_minBottomLimitPoint.position, _rate);
        m_currentTop = Vector3.Lerp(m_maxTopLimitPoint.position, m_minTopLimitPoint.position, _rate);
    }

    public Vector2 RandomPoint()
    {
        // Only the bottom end's x is used, so every point lies on the vertical line through the
        // current bottom.
        float y = Random.Range(m_currentBottom.y, m_currentTop.y);
        Vector2 point = new Vector2(m_currentBottom.x, y);

        return point;
    }

    public void Deb()
    {
        Debug.Log(m_currentBottom + ":-:" + m_currentTop);
    }

    public void Check()
    {
        Debug.Log(gameObject.name + ":MaT:" + m_maxTopLimitPoint.position + ":MaB:" + m_maxBottomLimitPoint.position + ":MiT:" + m_minTopLimitPoint.position + ":MiB" + m_minBottomLimitPoint.position);
    }
}
