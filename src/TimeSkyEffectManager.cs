/*
 * Applies the environment for the current time of day. Awake fixes the weather and gathers the
 * receivers under the referenced objects. Start then sends the matching filter data and starts
 * that filter's effects.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class TimeSkyEffectManager : MonoBehaviour {

	public static TimeSkyEffectManager Instance;

	[SerializeField]
	private List<TimeFilterDataInfo> m_timeFilterData;
	[SerializeField]
	private List<Transform> m_referObjects;
	private Dictionary<TimeState, TimeFilterDataInfo> m_filters;
	private TimeFilterDataSender m_filterSender;
	private Weather m_currentWeather;
	[SerializeField]
	private bool m_isDebug;

	[SerializeField]
	private EffectManager m_effectManager;

	private CurrentDateProvider m_currnetDate;

	private void Singleton() {
		if(Instance == null) { Instance = this; return; }
		Destroy(gameObject);
	}

	private void OnDestory() {
		Instance = null;
	}

	private void Awake() {
		Singleton();
		if(!m_isDebug) {
			// Debug mode skips the weather lookup and uses Sun.
			m_currentWeather = WeatherCore.Instance.GetNowWeather(PondCore.Instance.m_Prefecture);
		} else {
			m_currentWeather = Weather.Sun;
		}
		m_filterSender = new TimeFilterDataSender(m_referObjects);
		m_filterSender.GetReceivers();
		// Entries are keyed by their state. Two entries with the same state make ToDictionary
		// throw, and a state with no entry makes the lookup in ChangeEnvironmentOfCurrentstate
		// throw.
		m_filters = m_timeFilterData.ToDictionary(t => t.m_state, t => t);
	}

	private void Start () {
		m_currnetDate = CurrentDateProvider.Instance;
		ChangeEnvironmentOfCurrentstate();
	}

	public void ChangeEnvironmentOfCurrentstate() {
		var t = m_filters[m_currnetDate.CurrentTimeState];
		m_filterSender.SendData(t);
		m_effectManager.SetEffects(t.m_effect.m_effects);
		m_effectManager.StartEffect();
	}

	public void DisuseLight() {
		// Edits the stored filter entry for the current state in place.
		m_filters[m_currnetDate.CurrentTimeState].m_reflectedLight.m_useLight = false;
	}

	public Weather GetCurrentWeather() {
		return m_currentWeather;
	}
}
