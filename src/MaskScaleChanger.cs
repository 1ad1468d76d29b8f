/*
 * Shrinks this object from max toward min scale as m_scaleRate falls by speed per second. Pressing
 * Space pushes the rate back above full, and the child ScaleFix is corrected after every change.
 */
using UnityEngine;

public class MaskScaleChanger : MonoBehaviour
{
    [Range(0.0f, 1.0f)]
    public float m_scaleRate;
    public Vector3 m_minScale = new Vector3(1.0f,1.0f,1.0f);
    public Vector3 m_maxScale = new Vector3(2.0f, 2.0f, 1.0f);

    ScaleFix m_fix;

    public float speed;


    private void Awake()
    {
        // The search also covers this object itself; a ScaleFix must exist, or Fix fails.
        m_fix = GetComponentInChildren<ScaleFix>();
    }

    // Start is called before the first frame update
    void Start()
    {
        ScaleChange();
    }

    // Update is called once per frame
    void Update()
    {

        // The rate has no lower bound, but Vector3.Lerp clamps t to 0..1, so the scale stays at
        // min once the rate drops below 0.
        ScaleChange(-Time.deltaTime * speed);



        if (Input.GetKeyDown(KeyCode.Space))
        {
            // Lerp clamps 1.1 to max, so the scale holds at max for about 0.1 / speed seconds
            // before shrinking again.
            m_scaleRate = 1.1f;
        }
    }

    void ScaleChange(float value)
    {
        m_scaleRate += value;
        transform.localScale = Vector3.Lerp(m_minScale, m_maxScale, m_scaleRate);
        m_fix.Fix();
    }

    void ScaleChange()
    {
        transform.localScale = Vector3.Lerp(m_minScale, m_maxScale, m_scaleRate);
        m_fix.Fix();
    }
}
