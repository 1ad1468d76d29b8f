/*
 * Writes gradient start and end colors and heights into this object's material; a setter called
 * before Start finds m_mat still null.
 */
using UnityEngine;

public class TimeSkyEffectController : MonoBehaviour {

	private Material m_mat;

	void Start () {
		m_mat = gameObject.GetMaterial();
	}
	
	public void SetStartColor(Color _c) {
		m_mat.SetColor("_GraStartColor",_c);
	}

	public void SetStartPosY(float _posY) {
		m_mat.SetFloat("_GraStartPosY",_posY);
	}

	public void SetEndColor(Color _c) {
		m_mat.SetColor("_GraEndColor",_c);
	}

	public void SetEndPosY(float _posY) {
		m_mat.SetFloat("_GraEndPosY",_posY);
	}
}
