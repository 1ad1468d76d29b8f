using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One pond of the Pond scene, bound to its data by PondManager.
/// Only declared so that its callers build; it does not drain anything yet.
/// </summary>
public class Pond : MonoBehaviour
{
	// TODO: draining behaviour (pond issue)

	public Text m_PondName = null;

	public float GetAmountWater()
	{
		return 0f;
	}

	public void CallFrickGame()
	{
	}

	public void SetItems(ItemCore.ItemC _pullOut, int _boost)
	{
	}

	public void StartPullOut()
	{
	}

	public void ChangePondData(PondCore.PondParametor _data)
	{
	}

	public void UpdatePullOut()
	{
	}

	public void DebugReset()
	{
	}
}
