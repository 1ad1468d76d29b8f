/*
 * Records a UI object's starting parent and sibling index so it can be moved to another parent or
 * position and then restored by Init. The current parent and index are cached on each set call,
 * and two objects compare by those cached parents.
 */
using UnityEngine;

public class OrderInLayerforUI : MonoBehaviour
{
    int m_orderIndex;
    int m_defaultOrderIndex;
    Transform m_currentParent;
    Transform m_defaultParent;
    [SerializeField] LayerType m_type;

    void Awake()
    {
        // The default parent is the direct parent at start, the one the sibling index belongs to.
        m_defaultParent = transform.parent;
        m_defaultOrderIndex = transform.GetSiblingIndex();
        SetCurrentOrderIndex();
        SetCurrentParent();

    }

    /// <summary>
    /// Sets the parent first and then the index, so the index applies among the default parent's
    /// children.
    /// </summary>
    public void Init()
    {
        SetParent(m_defaultParent);
        SetOrderIndex(m_defaultOrderIndex);
    }

    public void SetOrderIndex(int _index)
    {
        transform.SetSiblingIndex(_index);
        SetCurrentOrderIndex();
    }

    public void SetParent(Transform _parent)
    {
        transform.SetParent(_parent);
        SetCurrentParent();
    }


    public void SetCurrentOrderIndex() => m_orderIndex = transform.GetSiblingIndex();

    public void SetCurrentParent() => m_currentParent = transform.parent;

    public int CurrentOrderIndex()
    {
        return m_orderIndex;
    }

    public Transform CurrentParent()
    {
        return m_currentParent;
    }
    public LayerType LayerType => m_type;


    public bool IsSameCanvas(OrderInLayerforUI _target)
    {
        // Compares cached parents, which do not change if the hierarchy is altered without these
        // methods.
        return m_currentParent == _target.m_currentParent;
    }

    public void SetSameParent(OrderInLayerforUI _target)
    {
        if (!IsSameCanvas(_target))
        {
            // Only the parent changes: Unity places the object as the last child, and the cached
            // index is not refreshed.
            SetParent(_target.CurrentParent());
        }
    }
}
