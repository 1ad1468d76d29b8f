/*
 * Each physics step, redraws a two-point line from this object to a target object, or to the fixed
 * point (0, -4) when m_IsBase is set. Both ends are forced to z = -1.
 */
using UnityEngine;

public class ToamiLine : MonoBehaviour
{
    [SerializeField]
    private GameObject m_TargetPosition;

    [SerializeField]
    private bool m_IsBase;

    private LineRenderer m_Line;


    private void Awake()
    {
        m_Line = GetComponent<LineRenderer>();
        // Same sorting order 9 that ActionToami gives its rope.
        m_Line.sortingOrder = 9;
    }

    private void  FixedUpdate()
    {
        LineUpdate();
    }

    private void LineUpdate()
    {
        m_Line.SetPosition(0, new Vector3(
            this.transform.position.x,
            this.transform.position.y,
            -1f));

        if (!m_IsBase)
        {
            m_Line.SetPosition(1, new Vector3(
         m_TargetPosition.transform.position.x,
         m_TargetPosition.transform.position.y,
         -1f));
        }
        else
        {
            m_Line.SetPosition(1, new Vector3(
         0,
         -4,
         -1f));
        }
    }
}
