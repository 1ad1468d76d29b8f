/*
 * Each Push alternates which PondDataInfo goes to PullOutWaterManager. m_normal starts false, so
 * the first push applies m_d2 and the second applies m_d.
 */
using UnityEngine;

public class ResolutionPond : MonoBehaviour {

	[SerializeField]
	private PondDataInfo m_d;
	[SerializeField]
	private PondDataInfo m_d2;
	private bool m_normal;

	public void Push() {
		if(m_normal) {
			PullOutWaterManager.Instance.Change(m_d);
			m_normal = !m_normal;
		} else {
			PullOutWaterManager.Instance.Change(m_d2);
			m_normal = !m_normal;
		}

	}
}
