/*
 * Pairs an ObjectPool with an object type and a UnityEvent, and wires the objects taken from the
 * pool so that a tap invokes that event.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

[Serializable]
public class PondObjectEvent {
	[SerializeField]
	private ObjectPool m_pool;
	[SerializeField]
	private EventObjectType m_type;
	[SerializeField, Header("タップされた時に実行するメソッド")]
	private UnityEvent m_TouchEvent;

	public void Init() {
		m_pool.Init();
		m_pool.Select(p => {
			p.GetComponent<ITapEvent>().SetEvent(m_TouchEvent.Invoke);
			return p;
		});
	}

	public GameObject Create(Vector3 _pos) {
		GameObject t_object = m_pool.Order(_pos,Quaternion.identity);
		// The tap handler is set again on every object handed out here, not only during Init.
		t_object.GetComponent<ITapEvent>().SetEvent(m_TouchEvent.Invoke);
		return t_object;
	}

	public EventObjectType GetObjectType() {
		return m_type;
	}
}
