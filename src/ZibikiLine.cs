/*
 * Draws spokes from this object to each target, each physics step, in one LineRenderer. Points go
 * in pairs (self, target), so two targets give four points: self, t0, self, t1. The strip retraces
 * through self between spokes.
 */
using System.Collections.Generic;
using UnityEngine;

public class ZibikiLine : MonoBehaviour
{
    [SerializeField]
    private List<GameObject> m_TargetPositions;

    private LineRenderer m_Line;


    private void Awake()
    {
        m_Line = GetComponent<LineRenderer>();
        // Point count must stay at twice the target count before LineUpdate writes pairs.
        m_Line.positionCount = m_TargetPositions.Count * 2;
        m_Line.sortingOrder = 1;
    }

    public void AddTarget(GameObject g)
    {
        m_TargetPositions.Add(g);
        // Called from ZibikiChild in Start, so the count grows before linked spokes are drawn.
        m_Line.positionCount = m_TargetPositions.Count * 2;
    }

    private void FixedUpdate()
    {
        LineUpdate();
    }

    private void LineUpdate()
    {
        int lineindex = 0;
        for (int i = 0; i < m_TargetPositions.Count; ++i)
        {
            m_Line.SetPosition(lineindex, new Vector3(
       this.transform.position.x,
       this.transform.position.y,
       -1f));

            lineindex += 1;

            m_Line.SetPosition(lineindex, new Vector3(
                 m_TargetPositions[i].transform.position.x,
                 m_TargetPositions[i].transform.position.y,
                 -1f));

            lineindex += 1;
        }
    }
}
