/*
 * Times one ripple and hands its object back to RippleTest when the animation's progress reaches
 * 1.
 */
using UnityEngine;

public class Ripple : MonoBehaviour {

	private MaterialController m_controller;
	private float m_StartTime;
	private float m_Speed;

	private void Awake() {
		m_controller = GetComponent<MaterialController>();
	}
	// Use this for initialization
	void Start () {
		m_Speed = m_controller.GetFloat("_Speed");
		Init();
	}
	
	// Update is called once per frame
	void Update () {
		Remove();
	}

	private void Remove() {
		// Progress is elapsed time × _Speed × 3, so with a _Speed of 0.5 the ripple ends after
		// about 0.67 s.
		float t_time = (Time.time - m_StartTime) * m_Speed * 3.0f;
		if(t_time >= 1.0f) {
			RippleTest.instance.RippleDestroy(gameObject);
		}
	}

	public void Init() {
		// The shader and m_StartTime get the same Time.time, so their clocks agree; RippleTest
		// calls this again each time the ripple is reused.
		m_controller.SetFloat("_StartTime",Time.time);
		m_StartTime = Time.time;
	}
}
