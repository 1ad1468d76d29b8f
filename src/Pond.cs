using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One pond of the Pond scene, bound to its data by PondManager. The drain runs on the pond's
/// timer in TimeCore (the date of the last update and the water drained by then) at the pump's
/// power times the boost per second, so it goes on while the player is away. All is kept under the
/// pond's name: the water drained (PondCore), the drain's power and the seconds left (the trap keys
/// the map reads), and the pump in use.
/// </summary>
public class Pond : MonoBehaviour
{
	public Text m_PondName = null;

	[SerializeField]
	private PondViewManager m_PondView = null;	//水位の表示
	[SerializeField]
	private FadeOut m_FadeOut = null;	//水抜き完了の演出
	[SerializeField]
	private GameObject m_PullOutButton = null;	//水抜きを始めるボタン
	[SerializeField]
	private GameObject m_FrickButton = null;	//救出へ進むボタン

	private PondCore.PondParametor m_Data = null;
	private ItemCore.ItemC m_PullOut = null;
	private int m_Boost = 1;
	private float m_PullOutAmount = 0f;	//抜いた水の量(t)

	/// <summary>
	/// 池に残っている水の量(t)
	/// </summary>
	public float GetAmountWater()
	{
		return m_Data.PondDepth - m_PullOutAmount;
	}

	/// <summary>
	/// 救出ゲームへ: the creatures of the pond's place for the weather and temperature now (or of an
	/// appearance event), its own creatures (or a mass generation event's) and its boss.
	/// </summary>
	public void CallFrickGame()
	{
		var frick = SingletonMonoBehaviour<FrickCore>.Instance;
		var events = SingletonMonoBehaviour<EventCore>.Instance;
		Weather weather = SingletonMonoBehaviour<WeatherCore>.Instance.GetNowWeather(m_Data.Location);
		double temperature = SingletonMonoBehaviour<WeatherCore>.Instance.GetNowTemperature(m_Data.Location);

		List<FrickCore.FrickData> frickData = new List<FrickCore.FrickData>();
		if (events.CheckAppearanceEvent(m_Data.name))
		{
			frickData.AddRange(events.m_PassChangedFrickData);
		}
		else
		{
			foreach (CollectionData data in SingletonMonoBehaviour<CollectionCore>.Instance.GetCreatureCollectionDataList(m_Data.Longitude, m_Data.Latitude, m_Data.Location, temperature, weather))
			{
				frickData.Add(new FrickCore.FrickData(data.collectionNumber, data.collectionAppers));
			}
		}
		frick.SetFrickData(frickData);

		if (events.m_MassGenerationData.isEvent && events.m_MassGenerationData.pondId == m_Data.PondID.ToString())
		{
			frick.SetUniqueData(new List<FrickCore.FrickData> { new FrickCore.FrickData(events.m_MassGenerationData.massGenerationCreature, 100) });
		}
		else
		{
			frick.SetUniqueData(m_Data.uniqueList);
		}
		frick.SetBossUniqueData(m_Data.uniqueBossList);
		frick.SetBossData(m_Data.bossRound);
		frick.SetWeather(weather);
		frick.m_PondRank = m_Data.pondRank;
		frick.m_PondName = m_Data.name;
		SingletonMonoBehaviour<CollectionCore>.Instance.GetAllUnlockData();

		SingletonMonoBehaviour<PondCore>.Instance.DestroyLastPond();
		SingletonMonoBehaviour<PondCore>.Instance.StartFrickGame();
	}

	public void SetItems(ItemCore.ItemC _pullOut, int _boost)
	{
		m_PullOut = _pullOut;
		m_Boost = _boost;
	}

	/// <summary>
	/// 水抜き開始: the pump is marked as used by this pond and the timer starts now, from the water
	/// drained so far, at the pump's power times the boost.
	/// </summary>
	public void StartPullOut()
	{
		string pass = m_Data.name;
		var pond = SingletonMonoBehaviour<PondCore>.Instance;
		int power = m_PullOut.power * m_Boost;

		SingletonMonoBehaviour<ItemCore>.Instance.UpdateItemUsed(m_PullOut.pass, pass);
		pond.SaveUsedPullOutItem(m_PullOut.pass, pass);
		pond.SaveTrapToralPower(power, pass);
		pond.SaveTrapEnduranceTime(Mathf.CeilToInt(GetAmountWater() / power), pass);
		SingletonMonoBehaviour<TimeCore>.Instance.UpdateTimer(pass, DateTime.Now, m_PullOutAmount);
		UpdatePullOut();
	}

	/// <summary>
	/// 池の名前を表示し、写真と宝の保存先、次の起動で戻る池にする
	/// </summary>
	public void ChangePondData(PondCore.PondParametor _data)
	{
		m_Data = _data;
		m_PondName.text = _data.name;
		SingletonMonoBehaviour<PondCore>.Instance.m_SetPondName = _data.name;
		SingletonMonoBehaviour<PondCore>.Instance.SaveLastPond(_data.PondID);
	}

	/// <summary>
	/// Brings the drain up to now: the water drained since the timer's date at the saved power is
	/// added (up to the depth) and saved with the new date, then the level and the buttons follow.
	/// Repeats every second while the drain goes on; the first time the pond is found empty the pump
	/// is worn and freed and the completion effect plays.
	/// </summary>
	public void UpdatePullOut()
	{
		string pass = m_Data.name;
		var pond = SingletonMonoBehaviour<PondCore>.Instance;
		var timer = SingletonMonoBehaviour<TimeCore>.Instance;
		bool isPullOut = timer.IsPondTimer(pass);

		m_PullOutAmount = pond.GetPondAmountWater(pass);
		if (isPullOut)
		{
			DateTime now = DateTime.Now;
			int power = pond.GetTrapToralPower(pass);
			m_PullOutAmount = Mathf.Min(m_Data.PondDepth, timer.GetProgress(pass) + (float)(now - timer.GetTimer(pass)).TotalSeconds * power);
			timer.UpdateTimer(pass, now, m_PullOutAmount);
			pond.SavePondAmountWater(Mathf.FloorToInt(m_PullOutAmount), pass);
			pond.SaveTrapEnduranceTime(Mathf.CeilToInt(GetAmountWater() / power), pass);
		}
		m_PondView.SetAlpha(GetAmountWater() / m_Data.PondDepth);

		bool isEmpty = GetAmountWater() <= 0f;
		m_PullOutButton.SetActive(!isPullOut && !isEmpty);
		m_FrickButton.SetActive(isEmpty);
		if (!isEmpty)
		{
			if (isPullOut && !IsInvoking("UpdatePullOut"))
			{
				InvokeRepeating("UpdatePullOut", 1f, 1f);
			}
			return;
		}
		CancelInvoke("UpdatePullOut");
		if (pond.CheckUsedPullOutItem(pass))
		{
			EndPullOut(pass);
		}
	}

	/// <summary>
	/// 使い終わったポンプは耐久が1減り、0になると無くなる。完了の演出を流す
	/// </summary>
	private void EndPullOut(string _pass)
	{
		var pond = SingletonMonoBehaviour<PondCore>.Instance;
		var item = SingletonMonoBehaviour<ItemCore>.Instance;
		ItemCore.ItemC pullOut = item.GetPullOutItem(pond.GetUsedPullOutItem(_pass));
		if (pullOut.endurance <= 1)
		{
			item.DeleateItem(pullOut.pass);
		}
		else
		{
			item.UpdateItemEndurance(pullOut.pass, pullOut.endurance - 1);
			item.UpdateItemUsed(pullOut.pass, string.Empty);
		}
		pond.DestroyUsedPullOutItem(_pass);

		m_FadeOut.gameObject.SetActive(true);
		m_FadeOut.m_IsPondPullOut = true;
		m_FadeOut.OutStart();
	}

	/// <summary>
	/// 水抜きをやり直せる状態に戻す: the pump in use is freed (unworn), the timer, the drained water
	/// and the trap keys are deleted.
	/// </summary>
	public void DebugReset()
	{
		string pass = m_Data.name;
		var pond = SingletonMonoBehaviour<PondCore>.Instance;
		if (pond.CheckUsedPullOutItem(pass))
		{
			SingletonMonoBehaviour<ItemCore>.Instance.UpdateItemUsed(pond.GetUsedPullOutItem(pass), string.Empty);
			pond.DestroyUsedPullOutItem(pass);
		}
		pond.DestroyTrap(pass);
		pond.DestroyAmountWater(pass);
		SingletonMonoBehaviour<TimeCore>.Instance.DeleatePondTimer(pass);
		CancelInvoke("UpdatePullOut");
		UpdatePullOut();
	}
}
