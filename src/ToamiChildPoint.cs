/*
 * Each Update, puts this object at fraction m_Lerp along the line from one transform to another.
 * Either end left unassigned falls back to the parent.
 */
using UnityEngine;

public class ToamiChildPoint : MonoBehaviour
{
    [SerializeField]
    private Transform m_StartPosition;

    [SerializeField]
    private Transform m_EndPosition;

    [SerializeField]
    private bool m_IsNotBase;

    [SerializeField]
    private float m_Lerp;

    private void Awake()
    {
        if (m_StartPosition == null)
        {
            m_StartPosition = transform.parent.transform;
        }
        
        if(m_EndPosition == null) 
        {
            m_EndPosition = transform.parent.transform;
        }
    }

    private void Update()
    {
        LerpMove();
    }

    private void LerpMove()
    {
        // Lerp clamps, so 0.25 sits a quarter of the way from start, and values outside 0..1 stop
        // at an end.
        transform.position = Vector3.Lerp(m_StartPosition.position, m_EndPosition.position, m_Lerp);
    }
}
