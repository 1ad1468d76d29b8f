/*
 * Asset describing one fish as five part entries (body, fin, head, tail and foot), each with its
 * own sprite, placement and animation settings. Init gathers the parts into one BaseData list and
 * GetData returns it, so each receiver can pick out its own part by type. GetData returns null
 * until Init has run, and it returns the same list object on every call rather than a new one.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "FishdataInfo", menuName = "IKENOMIZU/FishDataInfo")]
public class FishDataInfo : ScriptableObject
{
	public BodyData     m_body = null;
	public FinData      m_fin = null;
	public HeadData     m_head = null;
	public TailData     m_tail = null;
	public FootData     m_foot = null;

	List<BaseData> m_datas = null;

	public void Init()
	{
		// The order here decides which entry FirstOrDefault finds first. Each part has its own
		// class, so a receiver typed for BodyData only ever matches m_body, while a receiver typed
		// for PartsData would also stop at m_body.
		m_datas = new List<BaseData>()
		{
			m_body,
			m_fin,
			m_head,
			m_tail,
			m_foot
		};
	}

	public List<BaseData> GetData() => m_datas;
}


/// <summary>
/// Shared placement, sprite and sorting fields for the body, fin, head and tail; FootData does not
/// derive from this class and carries its own per-limb objects instead.
/// </summary>
[System.Serializable]
public abstract class PartsData : BaseData
{
	public TransformData    m_transform;
	public Sprite           m_sprite     = null;
	public int              m_orderinLayer = 0;
}

[System.Serializable]
public class BodyData : PartsData
{

}

[System.Serializable]
public class HeadData : PartsData
{
	public TransformData    m_kuchipakuTransform;
	public Sprite           m_kuchipakuSprite = null;
	public int              m_kuchipaku_orderinLayer = 0;

	public Vector3          m_scaleMax = Vector3.zero;
	public float            m_scaleSpeed = 0;
	public Vector2          m_interval = Vector2.zero;
	
	public BreathType       m_breathType;

	public ObjectData m_extension = null;
	public ObjectData m_extension2 = null;


}

[System.Serializable]
public class TailData : PartsData
{
	public float            m_sinWidth  = 0;
	public float            m_sinSpeed  = 0;

	public float m_vibrationPower = 0;
	public float m_flutterStartX = 0;

	public RotateAxis       m_axis      = RotateAxis.Y;
}

[System.Serializable]
public class FinData : PartsData
{

}

[System.Serializable]
public class FootData : BaseData
{
	public bool m_use = false;
	public Vector2 m_animationInterval = Vector2.zero;
	public float m_animationTime = 2f;
	
	public ObjectBaseData m_front_left = null;
	public ObjectBaseData m_front_right = null;
	public ObjectBaseData m_back_left = null;
	public ObjectBaseData m_back_right = null;
	public ObjectBaseData m_tail = null;
	public List<ObjectBaseData> m_extensions = null;
}

[System.Serializable]
public class ObjectData
{
	public TransformData    m_transform;
	public Sprite           m_sprite = null;
	public int              m_orderinLayer = 0;
}

[System.Serializable]
public class ObjectBaseData
{
	public TransformData m_transform;
	public Sprite m_sprite = null;
	public int m_orderinLayer = 0;
	public FootAnimationParameter m_animationParam = null;
}

[System.Serializable]
public class FootAnimationParameter
{
	public Vector2 m_translateVelocity = Vector2.zero;
	public float m_rotateAngle = 0.0f;
	/// <summary>
	/// The inspector limits this offset to the range 0 to 2.
	/// </summary>
	[Range(0f, 2f)]
	public float m_offset = 0.0f;

	public FootAnimationType m_type = FootAnimationType.None;
	public RotateAxis m_axis = RotateAxis.Z;
	public float m_animationSpeed = 1.0f;
	public bool m_isPlayAnimationFirst = true;
	public float m_animationStopTime = 1f;
}
