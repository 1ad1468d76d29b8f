/*
 * Each Update, places this object at fraction m_Lerp between two transforms. An unassigned end
 * falls back to the parent.
 */
using UnityEngine;

public class ZibikiChildPoint : MonoBehaviour
{
    [SerializeField]
    private Transform m_StartPosition;

    [SerializeField]
    private Transform m_EndPosition;

    [SerializeField]
    private float m_Lerp;

    private void Awake()
    {
        if (m_StartPosition == null)
        {
            m_StartPosition = transform.parent.transform;
        }

        if (m_EndPosition == null)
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
        // Lerp clamps, so m_Lerp outside 0..1 stops at an end.
        transform.position = Vector3.Lerp(m_StartPosition.position, m_EndPosition.position, m_Lerp);
    }
}
