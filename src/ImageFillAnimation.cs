/*
 * Maps a progress rate onto this Image's fill amount inside a window set by SetRate.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageFillAnimation : MonoBehaviour
{

    private Image m_image;

    private float m_fillStartRate;
    private float m_fillEndRate;



    // Start is called before the first frame update
    void Awake()
    {
        m_image = GetComponent<Image>();
    }

    public void SetFillAmount(float _rate)
    {

        // Rescales the rate into the window: with start 0.2 and end 0.6, a rate of 0.4 gives 0.5.
        // SetRate must run first, because with start equal to end the divisor is zero.
        var afterChange = (_rate - m_fillStartRate) / (m_fillEndRate - m_fillStartRate);

        // Clamps the result to 0..1, so a rate of 0.1 in the 0.2 to 0.6 window gives 0.
        afterChange = Mathf.Max(0f, Mathf.Min(1f, afterChange));

        m_image.fillAmount = afterChange;
    }

    public void SetRate(float _start ,float _end)
    {
        m_fillStartRate = _start;
        m_fillEndRate = _end;
    }
}
