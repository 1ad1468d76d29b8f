/*
 * Records the sprite's sorting order in Awake and sets later orders as offsets from it.
 */
using UnityEngine;

public class OrderInLayerChanger : MonoBehaviour
{
    SpriteRenderer m_renderer;
    int m_defaultOrder;

    private void Awake()
    {
        m_renderer = GetComponent<SpriteRenderer>();

        Init();
    }

    public void ChangeOrder(int _order)
    {
        // The offset does not add up across calls: with a default of 5, ChangeOrder(3) gives 8
        // every time.
        m_renderer.sortingOrder = m_defaultOrder + _order;
    }

    public void Init()
    {
        // Calling Init after ChangeOrder takes the current order, offset included, as the new
        // default.
        m_defaultOrder = m_renderer.sortingOrder;
    }
}
