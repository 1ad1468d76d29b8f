/*
 * Builds the mission list once in Start. After EventCore refreshes its event data, one node is
 * instantiated under this transform for each on-air, month-head and monthly event. Three daily
 * missions from MissionCore follow. Each node gets its data through MissionNode.SetMissionTarget
 * with the matching event type, and daily missions pass EventType.None. Sibling order follows
 * creation order, so the event groups come before the daily missions.
 */
using UnityEngine;

public class MissionContent : MonoBehaviour
{
	public GameObject m_OnAirMissionNode;
	public GameObject m_MonthHeadMissionNode;
	public GameObject m_MonthlyMissionNode;
	public GameObject m_DairyMissionNode;

	// Use this for initialization
	void Start()
	{
		// The refresh must come first because the three event lists are read right after it.
		SingletonMonoBehaviour<EventCore>.Instance.UpdateAllEventData();

		CreateAllTVMissionObjects();
		CreateAllMonthHeadMissionObjects();
		CreateAllMonthlyMissionObjects();
		CreateAllMissionObjects();
	}

	/// <summary>
	/// Deletes missions 0 to 2 and then has MissionCore set daily missions again; nodes already on
	/// screen are not rebuilt.
	/// </summary>
	public void DebugMissionReset()
	{
		for (int i = 0; i < 3; i++)
		{
		SingletonMonoBehaviour<MissionCore>.Instance.DeleateMission (i);
		}
		SingletonMonoBehaviour<MissionCore>.Instance.SetDairyMission ();

	}

	public void DebugEventReset()
	{
		// Clears the three stored counts before reloading event data.
		SingletonMonoBehaviour<EventCore>.Instance.DeleateEventCount ("MONTHLY_COUNT");
		SingletonMonoBehaviour<EventCore>.Instance.DeleateEventCount ("MONTHLY_HEAD_COUNT");
		SingletonMonoBehaviour<EventCore>.Instance.DeleateEventCount ("ONAIR_COUNT");
		SingletonMonoBehaviour<EventCore>.Instance.UpdateAllEventData ();
	}

	void CreateAllTVMissionObjects()
	{
		if (SingletonMonoBehaviour<EventCore>.Instance.m_OnAirData.Count <= 0)
		{
			return;
		}

		for (int i = 0; i < SingletonMonoBehaviour<EventCore>.Instance.m_OnAirData.Count; i++)
		{
			var eventData = SingletonMonoBehaviour<EventCore>.Instance.m_OnAirData[i];

			// SetParent keeps world scale by default, so local scale is reset to one afterwards to
			// match the parent's layout.
			var node = Instantiate(m_OnAirMissionNode, Vector3.zero, Quaternion.identity) as GameObject;
			node.transform.SetParent(this.transform);
			node.transform.localScale = Vector3.one;
			var component = node.GetComponent<MissionNode>();
			component.SetMissionTarget(eventData, EventCore.EventType.OnAir);

		}
	}

	void CreateAllMonthHeadMissionObjects()
	{
		if (SingletonMonoBehaviour<EventCore>.Instance.m_MonthHeadData.Count <= 0)
		{
			return;
		}

		for (int i = 0; i < SingletonMonoBehaviour<EventCore>.Instance.m_MonthHeadData.Count; i++)
		{
			var eventData = SingletonMonoBehaviour<EventCore>.Instance.m_MonthHeadData[i];

			var node = Instantiate(m_MonthHeadMissionNode, Vector3.zero, Quaternion.identity) as GameObject;
			node.transform.SetParent(this.transform);
			node.transform.localScale = Vector3.one;
			var component = node.GetComponent<MissionNode>();
			component.SetMissionTarget(eventData, EventCore.EventType.MonthHead);

		}
	}

	void CreateAllMonthlyMissionObjects()
	{
		if (SingletonMonoBehaviour<EventCore>.Instance.m_MonthlyData.Count <= 0)
		{
			return;
		}

		for (int i = 0; i < SingletonMonoBehaviour<EventCore>.Instance.m_MonthlyData.Count; i++)
		{
			var eventData = SingletonMonoBehaviour<EventCore>.Instance.m_MonthlyData[i];

			var node = Instantiate(m_MonthlyMissionNode, Vector3.zero, Quaternion.identity) as GameObject;
			node.transform.SetParent(this.transform);
			node.transform.localScale = Vector3.one;
			var component = node.GetComponent<MissionNode>();
			component.SetMissionTarget(eventData, EventCore.EventType.Monthly);

		}
	}

	void CreateAllMissionObjects()
	{
		// SetDairyMission runs before the reads so missions 0 to 2 exist; the count of three
		// matches DebugMissionReset.
		SingletonMonoBehaviour<MissionCore>.Instance.SetDairyMission();
		for (int i = 0; i < 3; i++)
		{
			var missionData = SingletonMonoBehaviour<MissionCore>.Instance.GetMission(i);
			Debug.Log("ミッション" + i + "のターゲットは" + missionData.missionTarget);
			var node = Instantiate(m_DairyMissionNode, Vector3.zero, Quaternion.identity) as GameObject;
			node.transform.SetParent(this.transform);
			node.transform.localScale = Vector3.one;
			var component = node.GetComponent<MissionNode>();
			// The two-argument overload is used here too, so the reward icon, count and button
			// state set by the one-argument overload are not applied to daily nodes.
			component.SetMissionTarget(missionData,EventCore.EventType.None);

		}
	}
}
