/*
 * Links scene ponds to stored pond data. Awake collects a Pond from each direct child in hierarchy
 * order. Start pushes PondCore's pond data into them by index and refreshes their draining, then
 * shows the current temperature for PondCore's prefecture.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class PondManager : MonoBehaviour
{
	public Text m_WeatherText = null;

	public List<Pond> m_Ponds = new List<Pond>();

	private void Awake()
	{
		GetAllChildPond();
	}

	// Use this for initialization
	void Start()
	{
		UpdatePond();
		UpdateWeather();
	}

	void UpdateWeather() {
		var pre = SingletonMonoBehaviour<PondCore>.Instance.m_Prefecture;
		double now = SingletonMonoBehaviour<WeatherCore>.Instance.GetNowTemperature (pre);
		var weather = SingletonMonoBehaviour<WeatherCore>.Instance.GetNowWeather (pre);
		// Shows the temperature followed by the Celsius sign.
		m_WeatherText.text = now.ToString () + " ℃ ";
	}

	public void DebugReset() {
		foreach (var pond in m_Ponds)
		{
			pond.DebugReset ();
		}
	}

	private void GetAllChildPond()
	{
		foreach (Transform child in transform)
		{
			// A child without a Pond adds a null entry; list order follows the hierarchy, which
			// UpdatePond maps to PondCore indices.
			m_Ponds.Add(child.gameObject.GetComponent<Pond>());
		}
	}

	public void DebugAddItem(int _num)
	{
		switch (_num)
		{
			case 0: SingletonMonoBehaviour<ItemCore>.Instance.AddBattery(); break;
			case 1: SingletonMonoBehaviour<ItemCore>.Instance.AddPullOut(); break;
			case 2: SingletonMonoBehaviour<ItemCore>.Instance.AddCapture(); break;
			case 3: SingletonMonoBehaviour<ItemCore>.Instance.AddBoost(); break;
		}
	}

	public void DebugItemReset()
	{
		SingletonMonoBehaviour<ItemCore>.Instance.AllReset();
	}


	private void UpdatePond()
	{
		// Runs over the map table but skips indices without stored data: with 5 map ponds and 3
		// stored, only children 0 to 2 are updated, so m_Ponds needs at least that many entries.
		for (int i = 0; i < SingletonMonoBehaviour<PondCore>.Instance.m_MapTable.ponds.Length; i++)
		{
			if (i > SingletonMonoBehaviour<PondCore>.Instance.m_Ponds.Count - 1)
				continue;
			m_Ponds[i].ChangePondData(SingletonMonoBehaviour<PondCore>.Instance.m_Ponds[i]);
			
			m_Ponds[i].UpdatePullOut();
		}
	}

	public void BackHomeScene()
	{
		// The last pond is destroyed before switching to the Home scene.
		SingletonMonoBehaviour<PondCore>.Instance.DestroyLastPond ();
		SingletonMonoBehaviour<SceneCore>.Instance.PowerChangeScene(SceneCore.SceneType.Home);
	}
}
