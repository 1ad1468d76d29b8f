/*
 * Shows the locked-pond window. SetLockPondInfo fills the image, name and depth from a PondData.
 * It then adds one LockContent row per unlock condition, with text from GetConditionText and a met
 * flag from GetConditionJudge, and plays the open animation. PondID, Rank and Creature conditions
 * are checked against PondCore, PlayerCore and CollectionCore respectively.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class LockCanvas : MonoBehaviour
{
	public static LockCanvas main;

	[SerializeField]
	private Image m_PondImage = null;
	[SerializeField]
	private Text m_PondName = null;
	[SerializeField]
	private Text m_PondAmount = null;
	[SerializeField]
	private LockContent m_LockContent = null;

	private Animator m_Anim = null;

	private void Awake()
	{
		main = this;

		// The Animator must sit on the same GameObject as this component.
		m_Anim = GetComponent<Animator> ();

	}

	public void SetLockPondInfo(PondData _pd) {
		// Clearing first keeps rows from a previously shown pond from piling up.
		m_LockContent.ClearContents ();
		m_PondImage.sprite = _pd.pondSprite;
		m_PondName.text = _pd.name;
		m_PondAmount.text = _pd.depth + "t";

		for (int i = 0; i < _pd.unlockData.Count; i++) {
			m_LockContent.CreateContent (GetConditionText (_pd.unlockData [i]),GetConditionJudge (_pd.unlockData [i]));
		}

		m_Anim.SetBool("IsPlay",true);
	}

	public void CloseLockWindow() {
		m_Anim.SetBool ("IsPlay", false);
	}

	/// <summary>
	/// Condition types not handled below return an empty string.
	/// </summary>
	private string GetConditionText(UnlockData _data) {
		string ret = String.Empty;

		switch (_data.type) {
		case UnlockType.PondID:
			// For PondID the id names a built-in pond or else an asset-bundle one here, while
			// GetConditionJudge parses it as an int. It must hold a valid integer for both uses.
			ret = (SingletonMonoBehaviour<PondCore>.Instance.GetPondData ("PondData" + _data.id) ?? SingletonMonoBehaviour<PondCore>.Instance.GetAssetBundlePondData (_data.id)).name + "を解放した";
			break;
		case UnlockType.Rank:
			ret = "Rank" + _data.count + "以上になる";
			break;
		case UnlockType.Creature:
			ret = SingletonMonoBehaviour<CollectionCore>.Instance.GetCollectionData (_data.id).collectionName + "を" + _data.count + "匹以上救出する";
			break;
		}

		return ret;
	}

	/// <summary>
	/// A condition is met when the stored value reaches its threshold, e.g. Rank with count 5 is
	/// met at rank 5 or above; unhandled types count as unmet.
	/// </summary>
	private bool GetConditionJudge(UnlockData _data) {
		bool link = false;

		switch (_data.type) {
		case UnlockType.PondID:
			if (SingletonMonoBehaviour<PondCore>.Instance.GetUnlockPond(int.Parse(_data.id))) {
				link = true;
			}
			break;
		case UnlockType.Rank:
			if (SingletonMonoBehaviour<PlayerCore>.Instance.GetUserRank () >= _data.count) {
				link = true;
			}
			break;
		case UnlockType.Creature:
			if (SingletonMonoBehaviour<CollectionCore>.Instance.GetCreatureTotalCount (_data.id) >= _data.count) {
				link = true;
			}
			break;
		}

		return link;
	}


}
