/*
 * Controls a UI Text that shows a pond name: it sets the text, fades its alpha and drives a blur
 * amount through the material's _Distance property.
 */
using UnityEngine;
using UnityEngine.UI;

public class PondNameText : MonoBehaviour {
	[SerializeField]
	private Text m_text;
	private Material m_mat;

	private const string BLUR = "_Distance";

	[SerializeField]
	private float m_maxBlurPower = 0.015f;

	void Awake () {
		m_mat = m_text.material;
	}

	public void SetAlpha(float _alpha) {
		Color t_color = m_text.color;
		t_color.a = _alpha;
		m_text.color = t_color;
	}

	public void Blur(float _rate) {
		if(m_mat == null) { m_mat = m_text.material; }
		// Lerp clamps the rate to 0–1; with the default maximum, a rate of 0.5 gives 0.0075.
		m_mat.SetFloat(BLUR,Mathf.Lerp(0.0f,m_maxBlurPower,_rate));
	}

	public void Text(string _name) {
		m_text.text = _name;
	}
}
