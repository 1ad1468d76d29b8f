/*
 * Publishes the last awoken instance as static main and drives a fill gauge and the visibility of
 * its container.
 */
using UnityEngine;

public class WaitingEffect : MonoBehaviour
{

	public static WaitingEffect main;

	//ゲージオブジェクト
	[SerializeField]
	private GameObject m_GaugeObject;

	//ゲージそのもの
	[SerializeField]
	private UnityEngine.UI.Image m_Gauge;



	// Use this for initialization
	void Awake()
	{
		main = this;
	}


	//ゲージ可視化設定
	public void UpdateGauge(float _now,float _max)
	{

		// For example, now 3 and max 4 give a fill of 0.75.
		m_Gauge.fillAmount = _now / _max;
	}


	//ゲージオブジェクトの可視化設定
	public void WaitGaugeSetActive(bool _b)
	{
		m_GaugeObject.SetActive(_b);
	}

}
