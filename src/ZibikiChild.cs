/*
 * Moves one dragnet segment. Each frame it is either pinned at world (0, -6) when
 * m_ZibikiStartandEnd is set, or blended from its rest local position toward m_LerpTarget by
 * m_Lerp unless m_IsNotLerp is set. In Start it links to its next sibling and hands each of its
 * ZibikiLine children the matching line of that sibling as a target.
 */
using System.Collections.Generic;
using UnityEngine;

public class ZibikiChild : MonoBehaviour
{
    [SerializeField]
    private ZibikiChild m_TargetChild;

    [SerializeField]
    private GameObject m_LerpTarget;

    private Vector3 m_InitPosition;

    [SerializeField]
    private bool m_ZibikiStartandEnd;
    [SerializeField]
    private bool m_IsNotLerp;
    [SerializeField]
    private float m_Lerp;

    private List<ZibikiLine> m_zLine = new List<ZibikiLine>();

    private void Awake()
    {
        // Rest pose is read before Init so Init can restore it.
        m_InitPosition = transform.localPosition;
        foreach (Transform child in transform)
        {
            m_zLine.Add(child.GetComponent<ZibikiLine>());
        }
        Init();
    }

    private void Update()
    {
        ZibikiEndMove();
        ZibikiMove();
    }

    /// <summary>ジビキ移動</summary>
    private void ZibikiEndMove()
    {
        if (m_ZibikiStartandEnd) 
        {
            transform.position = new Vector3(0, -6, 0);
            return; 
        }
    }

    /// <summary>ジビキ移動</summary>
    private void ZibikiMove()
    {
        // Start and end segments stay pinned where ZibikiEndMove put them.
        if (m_IsNotLerp || m_ZibikiStartandEnd) { return; }

        transform.localPosition = Vector3.Lerp(
            m_InitPosition,
            m_LerpTarget.transform.localPosition,
            m_Lerp);
    }

    public void ChangeLerp(float _lerp) 
    { 
        m_Lerp = _lerp;
    }

    /// <summary>
    /// Start runs after every Awake, so the sibling's line list is already filled.
    /// </summary>
    private void Start()
    {
        InitSetTargetChild();
        if (m_TargetChild == null) { return; }
        TargetChildSet();
    }

    /// <summary>ターゲット子オブジェクト初期設定</summary>
    private void InitSetTargetChild()
    {
        if (m_TargetChild != null) { return; }

        // Takes the sibling one index higher; the last sibling finds none, and Start then skips
        // linking.
        foreach (Transform child in this.transform.parent)
        {
            if(transform.GetSiblingIndex() + 1 == child.GetSiblingIndex())
            {
                m_TargetChild = child.GetComponent<ZibikiChild>();
            }
        }
    }

    /// <summary>ターゲット子オブジェクト設定</summary>
    private void TargetChildSet()
    {
        // Lines pair by index and only when names match; the sibling needs at least as many lines,
        // or zLine[i] throws.
        List<ZibikiLine> zLine = m_TargetChild.GetTargetZibikiLines();
        for (int i = 0; i < m_zLine.Count; ++i)
        {
            if (m_zLine[i].gameObject.name == zLine[i].gameObject.name)
            {
                m_zLine[i].AddTarget(zLine[i].gameObject);
            }
        }
    }

    public void Init()
    {
        transform.localPosition = m_InitPosition;
        // A zero blend puts the segment at rest for each new pull.
        m_Lerp = 0;
    }

    public List<ZibikiLine> GetTargetZibikiLines() { return m_zLine; }
}
