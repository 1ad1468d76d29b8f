/*
 * Instantiates an Image prefab for each SkyFront entry and places it under this transform with
 * that entry's sprite, position and size.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class SkyFrontController : MonoBehaviour {

	[SerializeField]
	private GameObject m_prefab;

	public void Create(SkyFront _frontData) {
		Image image = Instantiate(m_prefab).GetComponent<Image>();
		image.sprite = _frontData.m_sprite;
		RectTransform rectTransform = image.rectTransform;
		rectTransform.SetParent(transform);
		// Scale is reset after reparenting because SetParent keeps the world scale by default.
		rectTransform.localScale = Vector3.one;
		Vector3 localPosition = _frontData.m_position;
		localPosition.z = 0.0f;
		rectTransform.localPosition = localPosition;
		rectTransform.sizeDelta = _frontData.m_size;
		// The image is registered with CreateAllDestroyer only when an instance of it exists.
		if(CreateAllDestroyer.Instance != null) {
			CreateAllDestroyer.Instance.Add(image.gameObject);
		}
	}

	public void CreateAll(List<SkyFront> _datas) {
		foreach(SkyFront front in _datas) {
			Create(front);
		}
	}
}
