/*
 * Drives the pond item-setup screen. CallBaseUI opens the base panel for a chosen Pond and resets
 * boost to 1 and price to 0. The Call*UI methods fill the scroll list and slide in the item view.
 * Chosen battery, pull-out and boost items are kept as path strings and passed to ItemBase for
 * display. Speed boost comes free first, then through a rewarded ad or fish points, and
 * PondPullOutStart hands the pull-out item and multiplier to the pond. m_IsViewPlay and
 * m_IsBasePlay block reopening a panel that is already open, and closing defers clearing by 0.5
 * seconds through Invoke.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.Advertisements;

public class ItemWindow : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake, so a later-awakened instance replaces the earlier one as the shared
	/// reference.
	/// </summary>
	public static ItemWindow main;

	public ItemContent m_ScrollContents = null;
	public ItemBase m_ItemBase = null;
	public bool m_IsViewPlay = false;
	public bool m_IsBasePlay = false;

	/// <summary>
	/// Two slots, created in Awake and indexed by ItemBase.m_SelectBattery, so that selection must
	/// be 0 or 1 when SetBattery runs.
	/// </summary>
	public string[] m_BatteryItemPass = null;
	public string m_PullOutItemPass = null;
	public string m_BoostItemPass = null;

	public Animator m_ItemViewAnim = null;
	public Animator m_ItemBaseAnim = null;
	public Animator m_ItemSecondBaseAnim = null;

	public Pond m_ChangePond = null;

	/// <summary>
	/// Multiplier handed to the pond on start: 1 after CallBaseUI, 2 from the free or ad boost, or
	/// 2, 3 or 4 from SetBoostPrice tiers 0, 1 and 2. StartView treats any value other than 1 as
	/// already boosted.
	/// </summary>
	private int m_Boost = 0;
	/// <summary>
	/// Fish points deducted in PondPullOutStart; stays 0 for the free and ad boosts.
	/// </summary>
	private int m_BoostPrice = 0;

	[SerializeField]
	private ItemBoost m_ItemBoostManager = null;
	[SerializeField]
	private Button m_ConfirmButton = null;

	private void Awake()
	{
		main = this;

		m_BatteryItemPass = new string[2];
	}

	private void Start() {
		m_IsViewPlay = false;
		m_IsBasePlay = false;
		m_ChangePond = null;
	}

	public void DebugAllResetItem() {
		SingletonMonoBehaviour<ItemCore>.Instance.AllReset ();
	}

	public void DebugFrickStart() {
		m_ChangePond.CallFrickGame ();
	}

	public int GetBoostMagnification() {
		return m_Boost;
	}

	/// <summary>
	/// A boost timestamp of DateTime.MinValue means the free boost is unused; taking it stores the
	/// current time, so later calls reach the ad offer instead. If no ad is ready, only a message
	/// is shown and nothing changes.
	/// </summary>
	public void AddBoost() {
		if (SingletonMonoBehaviour<PlayerCore>.Instance.GetPondBoost () == DateTime.MinValue) {
			m_Boost = 2;
			SingletonMonoBehaviour<PlayerCore>.Instance.SetPondBoost (System.DateTime.Now);
			EndView ();
			m_ItemBase.UpdatePulOutInfo ();
			SingletonMonoBehaviour<UiCore>.Instance.SystemWindow ("毎秒抜く速度が2倍になりました!");
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySe ("30General_Kettei");
		} else {
			if (Advertisement.IsReady ()) {
				SingletonMonoBehaviour<UiCore>.Instance.SystemWindow ("動画をみて抜く速度を2倍にする？"
					, new UnityAction (this.PlayAds), null);		
			} else {
				SingletonMonoBehaviour<UiCore>.Instance.SystemWindow ("動画がロードできていません");
			}
		}
	}

	/// <summary>
	/// Readiness is checked again when the dialog's confirm action runs; RewardBoost receives the
	/// ad's outcome.
	/// </summary>
	private void PlayAds() {
		if (Advertisement.IsReady ()) {
			ShowOptions op = new ShowOptions ();
			op.resultCallback = this.RewardBoost;
			Advertisement.Show (op);
		}
	}

	/// <summary>
	/// Only a finished ad grants the boost and stores the timestamp; failed and skipped ads show
	/// the same no-reward message and leave m_Boost unchanged.
	/// </summary>
	private void RewardBoost(ShowResult result) {
		switch (result) {
		case ShowResult.Finished:
			m_Boost = 2;
			EndView ();
			m_ItemBase.UpdatePulOutInfo ();
			SingletonMonoBehaviour<PlayerCore>.Instance.SetPondBoost (System.DateTime.Now);
			SingletonMonoBehaviour<UiCore>.Instance.SystemWindow ("毎秒抜く速度が2倍になりました!");
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySe ("30General_Kettei");
			break;
		case ShowResult.Failed:
			SingletonMonoBehaviour<UiCore>.Instance.SystemWindow ("報酬を得られませんでした");
			break;
		case ShowResult.Skipped:
			SingletonMonoBehaviour<UiCore>.Instance.SystemWindow ("報酬を得られませんでした");
			break;
		}
	}

	/// <summary>
	/// Tiers 0, 1 and 2 need 1000, 5000 and 10000 fish points and set multipliers 2, 3 and 4. With
	/// 4000 points, tier 1 fails its 5000 check and only shows the shortage message, while tier 0
	/// sets m_Boost 2 and price 1000. Points are not taken here, only in PondPullOutStart.
	/// </summary>
	public void SetBoostPrice(int _boost) {
		bool link = false;

		switch (_boost) {
		case 0:
			if (SingletonMonoBehaviour<PlayerCore>.Instance.GetFishPoint () < 1000) {
				link = true;
			} else {
				m_Boost = 2;
				m_BoostPrice = 1000;
			}
			break;
		case 1:
			if (SingletonMonoBehaviour<PlayerCore>.Instance.GetFishPoint () < 5000) {
				link = true;
			} else {
				m_Boost = 3;
				m_BoostPrice = 5000;
			}
			break;
		case 2:
			if (SingletonMonoBehaviour<PlayerCore>.Instance.GetFishPoint () < 10000) {
				link = true;
			} else {
				m_Boost = 4;
				m_BoostPrice = 10000;
			}
			break;
		}

		if (link == true) {
			SingletonMonoBehaviour<UiCore>.Instance.SystemWindow ("ポイントが足りません");
		} else {
			SingletonMonoBehaviour<UiCore>.Instance.SystemWindow ("毎秒抜く速度が2倍になりました!");
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySe ("30General_Kettei");
			EndView ();
		}

		// Runs on both outcomes so the base panel shows the current multiplier either way.
		m_ItemBase.UpdatePulOutInfo ();
	}

	public void SelectBattery(int _pickNumber) {
		m_ItemBase.m_SelectBattery = _pickNumber;
	}

	public void SetBattery(string _pass, string _name, float _power, float _endurance) {
		// Writes into the slot picked by the most recent SelectBattery call.
		m_BatteryItemPass[m_ItemBase.m_SelectBattery] = _pass;
		m_ItemBase.SetBatteryBase (_name, _power, _endurance);
	}

	public void SetPullOut(string _pass, string _name, float _power, float _endurance) {
		m_PullOutItemPass = _pass;
		m_ItemBase.SetPullOutBase (_name, _power, _endurance);

		// The second base panel appears once a pull-out item is set; StartBase hides it again.
		m_ItemSecondBaseAnim.SetBool ("IsPlay", true);
	}

	public void SetBoost(string _pass,string _name,float _power,float _endurance) {
		m_BoostItemPass = _pass;
		m_ItemBase.SetBoostBase (_name, _power, _endurance);
	}

	public void PondPullOutStart() {
		// CallBaseUI clears this path to String.Empty, so it stays empty until SetPullOut stores
		// an item.
		if (m_PullOutItemPass == System.String.Empty) {
			SingletonMonoBehaviour<UiCore>.Instance.SystemWindow ("水抜きアイテムが設定されていません\n水抜きアイテムをセットしてください");
			return;
		}

		var po = SingletonMonoBehaviour<ItemCore>.Instance.GetPullOutItem (m_PullOutItemPass);
		// The boost price is charged only here, so a boost bought with SetBoostPrice costs nothing
		// unless the drain actually starts.
		SingletonMonoBehaviour<PlayerCore>.Instance.ReduceFishPoint (m_BoostPrice);
		m_ChangePond.SetItems (po, m_Boost);

		m_ChangePond.StartPullOut ();
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe ("4Pond_DrainStart");

		SingletonMonoBehaviour<ActionLogCore>.Instance.LatestAction ("PondPullOutStart");

		// The pond already holds its items, so the delayed clear scheduled by EndBase does not
		// affect this drain.
		EndBase ();
	}

	/// <summary>
	/// Each Call*UI method is ignored while the view is open; StartView can still refuse to open
	/// after the list has been rebuilt if a boost is already set.
	/// </summary>
	public void CallBatteryUI() {
		if (m_IsViewPlay)
			return;
		m_ScrollContents.CreateAllBattery ();
		StartView ();
	}

	public void CallPullOutUI() {
		if (m_IsViewPlay)
			return;
		m_ScrollContents.CreateAllPullOut ();
		StartView ();
	}

	public void CallBoostUI() {
		if (m_IsViewPlay)
			return;
		m_ScrollContents.CreateAllBoost ();
		StartView ();
	}

	/// <summary>
	/// Order matters: cancel and run the clear at once, reset drops and boost, rebuild the list
	/// with pull-out items, then bind the pond before showing the base.
	/// </summary>
	public void CallBaseUI(Pond _pond) {
		if (m_IsBasePlay)
			return;

		// A clear still pending from the last close would wipe the items chosen now.
		CancelInvoke ("ClearBaseContents");
		ClearBaseContents ();

		ItemDrop.main.Reset ();
		m_Boost = 1;
		m_BoostPrice = 0;
		m_ScrollContents.ClearContents ();
		m_ScrollContents.CreateAllPullOut ();
		m_ChangePond = _pond;
		// m_ChangePond must be assigned first, since its name is read here and PondPullOutStart
		// later drains it.
		m_ItemBase.SetPondInfomation (m_ChangePond.m_PondName.text, m_ChangePond);
		StartBase ();
	}

	private void ClearAllViewContents() {
		m_IsViewPlay = false;
	}

	public void ClearBaseContents() {
		for (int i = 0; i < m_BatteryItemPass.Length; i++) {
			m_BatteryItemPass [i] = String.Empty;
		}
		m_PullOutItemPass = String.Empty;
		m_ItemBase.ClearBase ();
	}

	private void StartBase() {
		if (m_IsBasePlay)
			return;

		m_IsBasePlay = true;
		m_ItemBaseAnim.SetBool ("BaseStart", true);
		m_ItemSecondBaseAnim.SetBool ("IsPlay", false);
		m_ConfirmButton.interactable = true;
		// The ad banner is shown with the base panel and hidden again in EndBase.
		SingletonMonoBehaviour<UiCore>.Instance.ShowAdBanner ();
	}

	public void EndBase() {
		if (!m_IsBasePlay)
			return;
		m_IsBasePlay = false;
		m_ItemBaseAnim.SetBool ("BaseStart", false);
		// The 0.5-second delay keeps the chosen items shown while the panel closes; CallBaseUI
		// cancels this call if it reopens sooner.
		Invoke ("ClearBaseContents", 0.5f);
		m_ConfirmButton.interactable = false;
		SingletonMonoBehaviour<UiCore>.Instance.HideAdBanner ();
	}

	/// <summary>
	/// The item view also serves as the boost picker, so it will not open once m_Boost differs from
	/// 1.
	/// </summary>
	public void StartView() {
		if (m_IsViewPlay)
			return;

		if (m_Boost != 1) {
			SingletonMonoBehaviour<UiCore>.Instance.SystemWindow ("これ以上早くできません。");
			return;
		}

		m_ItemBase.UpdateBoostInfo ();

		// NotCost when the free boost is unused, IAd when PlayerCore reports the boost can be
		// revived, otherwise IPoint.
		if (SingletonMonoBehaviour<PlayerCore>.Instance.GetPondBoost () == DateTime.MinValue) {
			m_ItemBoostManager.ChangeState (ItemBoost.BoostState.NotCost);
		} else if (SingletonMonoBehaviour<PlayerCore>.Instance.IsPondBoostRevival () == true) {
			m_ItemBoostManager.ChangeState (ItemBoost.BoostState.IAd);
		} else {
			m_ItemBoostManager.ChangeState (ItemBoost.BoostState.IPoint);
		}
		
		m_IsViewPlay = true;
		m_ItemViewAnim.SetBool ("ItemStart", true);

	}

	public void EndView() {
		if (!m_IsViewPlay)
			return;
		m_ItemViewAnim.SetBool ("ItemStart", false);
		// m_IsViewPlay stays true until the delayed ClearAllViewContents runs, so Call*UI calls
		// during the 0.5-second close are ignored.
		Invoke ("ClearAllViewContents", 0.5f);
	}
}
