/*
 * Spawns pooled ripples where the left mouse button is pressed, and acts as the single instance
 * that ripples return themselves to.
 */
using UnityEngine;
using System.Collections.Generic;

public class RippleTest : MonoBehaviour {

	public static RippleTest instance;
	public GameObject m_RipplePrefab;

	private List<GameObject> m_list;
	private ObjectPool m_pool;

	private void Awake() {
		if(instance == null) { instance = this; return; }
		Destroy(gameObject);
	}

	private void Start() {
		m_list = new List<GameObject>();

		m_pool = new ObjectPool(m_RipplePrefab,5,transform);
	}

	private void Update() {
		if(Input.GetMouseButtonDown(0)) {
			Vector3 t_pos = Input.mousePosition;
			t_pos = Camera.main.ScreenToWorldPoint(t_pos);
			// The point is converted through the main camera; passing it to Create as a Vector2
			// drops its z.
			Create(t_pos);
		}
	}

	private void Create(Vector2 pos) {
		Ripple t_Ripple = m_pool.Order(pos, Quaternion.identity).GetComponent<Ripple>();
		// Init restarts the ripple's timer, because a pooled object would otherwise keep its old
		// start time.
		t_Ripple.Init();
	}

	public void RippleDestroy(GameObject target) {
		m_pool.Remove(target);
	}
}
