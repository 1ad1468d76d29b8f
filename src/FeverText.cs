/*
 * Cycles the attached text's colour every frame to give a rainbow effect.
 */
using UnityEngine;
using TMPro;

public class FeverText : MonoBehaviour
{
    private TextMeshProUGUI m_text = default;

    // RGB
    private float r, g, b;

    private void Awake()
    {
        m_text = GetComponent<TextMeshProUGUI>();
    }

    private void Update()
    {
        Rainbow();
    }

    private void Rainbow()
    {
        // Time.time times 2π gives one full colour cycle per second, and the phase offsets of 2
        // and 4 radians stagger the three channels.
        r = 2 * (Mathf.Cos(Time.time * 6.0f * Mathf.PI / 3f));
        g = 2 * (Mathf.Cos(Time.time * 6.0f * Mathf.PI / 3f + 2));
        b = 2 * (Mathf.Cos(Time.time * 6.0f * Mathf.PI / 3f + 4));
        m_text.color = new Color(r, g, b, 1);
    }
}
