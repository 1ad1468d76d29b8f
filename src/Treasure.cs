/*
 * A tappable treasure: Event first tells its manager which treasure was hit and then runs the
 * action given to SetEvent, so the manager knows the tapped treasure before any listener runs.
 */
using UnityEngine;
using UnityEngine.Events;

[RequireComponent(typeof(BoxCollider2D))]
public class Treasure : MonoBehaviour, ITapEvent
{
	UnityAction		m_action = null;
    TreasureManager	m_manager = null;

    public void Init(TreasureManager _manager)
    {
        m_manager = _manager;
    }

    public void Init(TreasureManager _manager, Vector2 _pos)
    {
        m_manager = _manager;
        transform.position = _pos;
    }

    public void SetActive(bool active)
    {
        gameObject.SetActive(active);
    }

    public void Event()
    {
        m_manager.CurrentEvent(this);
		m_action.Invoke();
    }

	public void SetEvent( UnityAction _action )
	{
		m_action = _action;
	}
}
