/*
 * Asset describing one pond as a set of data entries: ground, empty and full water, light, back
 * layer, the left, right and center spawn ranges, effect positions and extra front images. Init
 * collects the ten serialized entries into the inherited m_datas list. Each of those ten entries
 * has a class of its own, so a BaseDataReceiver<T> that is handed this list finds exactly its own
 * entry by type.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "PondDataInfo", menuName = "IKENOMIZU/PondDataInfo")]
public class PondDataInfo : BaseDataScriptableObject<BaseData>
{
	[SerializeField]
	GroundData          m_ground = null;
	[SerializeField]
	EmptyWaterData      m_emptyWater = null;
	[SerializeField]
	FullWaterData       m_fullWater = null;
	[SerializeField]
	LightData			m_light = null;
	[SerializeField]
	BackData            m_back = null;
	[SerializeField]
	LeftSpawnData       m_left = null;
	[SerializeField]
	RightSpawnData      m_right = null;
	[SerializeField]
	CenterData			m_center = null;
	[SerializeField]
	EffectPositionData  m_effectPositions = null;
	[SerializeField]
	ExtensionData		m_extension = null;


	public override void Init()
	{
		// An entry left null in the asset still goes into the list as null. The is-check in
		// BaseDataReceiver skips it, because null is never an instance of T.
		m_datas = new List<BaseData>()
		{
			m_ground,
			m_emptyWater,
			m_fullWater,
			m_light,
			m_back,
			m_left,
			m_right,
			m_center,
			m_effectPositions,
			m_extension
		};
	}
}

/// <summary>
/// Common sprite slot for the pond layers that are each drawn from a single image.
/// </summary>
public abstract class BasePondData : BaseData
{
	public Sprite m_sprite = null;
}

[System.Serializable]
public class GroundData : BasePondData
{
	public Sprite	m_redMask = null;
	public float	m_maxScale = 1.0f;
	public float	m_minScale = -1.0f;
	public float	m_offset = 0.8f;
}

[System.Serializable]
public class EmptyWaterData : BasePondData
{
	public Vector3	m_sprashPosition = Vector3.zero;
	public bool		m_useEmptyEffect = true;
	public Vector2	m_waveOrigin = new Vector2( 0.5f, 0.5f );
	public Vector2	m_waveRadius = new Vector2( 0.3f, 0.2f );
}

[System.Serializable]
public class FullWaterData : BasePondData
{
	public Sprite	m_redMask = null;
	public bool		m_nousespawner = false;
	public Vector2	m_pivot = new Vector2( 0.5f, 0.5f );
	public Vector2	m_scalingCorrection = Vector2.one;
	public float	m_maxScale = 1.0f;
	public float	m_minScale = -1.0f;
	public float	m_sinWidth = 0.01f;
	public float	m_sinWave = 1.0f;
	public float	m_sinSpeed = 0.1f;
}

/// <summary>
/// This class is not among the entries that Init collects.
/// </summary>
[System.Serializable]
public class ReflectedBackData : BasePondData
{

}

[System.Serializable]
public class LightData : BasePondData
{
	public Sprite	m_redMaskEmpty = null;
	public Vector2	m_pivot = new Vector2( 0.5f, 0.5f );
	public float	m_maxScale = 1.0f;
	public float	m_minScale = -1.0f;
}

[System.Serializable]
public class BackData : BasePondData
{

}

/// <summary>
/// Has the same fields as RightSpawnData but is a separate class, so a receiver typed for one side
/// never picks up the other side's entry.
/// </summary>
[System.Serializable]
public class LeftSpawnData : BaseData
{
	public float    m_posX = 0;

	public float    m_maxTopY = 0;
	public float    m_maxBottomY = 0;
	public Vector2  m_minTop = Vector2.zero;
	public Vector2  m_minBottom = Vector2.zero;
}
[System.Serializable]
public class RightSpawnData : BaseData
{
	public float    m_posX = 0;

	public float    m_maxTopY = 0;
	public float    m_maxBottomY = 0;
	public Vector2  m_minTop = Vector2.zero;
	public Vector2  m_minBottom = Vector2.zero;
}

[System.Serializable]
public class CenterData : BaseData
{
	public float m_posX = 0.0f;
	public float m_maxTopY = 0;
	public float m_maxBottomY = 0.0f;
}

/// <summary>
/// This class is not among the entries that Init collects; ExtensionData carries its own list of
/// front images.
/// </summary>
[System.Serializable]
public class FrontImageData : BaseData
{
	public List<ImageData> m_imageDatas = null;
}

[System.Serializable]
public class ExtensionData : BaseData
{
	public List<ImageData> m_frontImageDatas = null;
	public List<ChangeOrderLayer> m_changeOrders = null;
}

[System.Serializable]
public class EffectPositionData : BaseData
{
	public List<Vector3> m_skyEffectPositions = null;
	public List<Vector3> m_backEffectPositions = null;
}
