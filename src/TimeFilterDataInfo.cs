/*
 * Asset bundling the look of one time of day: sky, clouds, ground, back and water colours,
 * reflected light, light camera and effects. GetData rebuilds the list from the fields on every
 * call and then copies the asset-wide m_isColorMask flag into each colour-mask entry, so that flag
 * is set in one place rather than in each entry.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[CreateAssetMenu(fileName = "TimeFilterData", menuName = "IKENOMIZU/TimeFilterDataInfo")]
public class TimeFilterDataInfo : BaseDataScriptableObject<BaseTimeFilterData>
{
    public TimeState    m_state = TimeState.Noon;
    public SkyData      m_sky = null;
    public CloudData    m_cloud = null;
    public SkyFront m_front = null;
    public GroundColorData  m_ground = null;
    public BackColorData    m_back = null;
    public WaterColorData   m_water = null;
    public ReflectiedLightColorData m_reflectedLight = null;
    public LightCameraData m_lightCamera = null;
    public EffectData       m_effect = null;

    public bool m_isColorMask = true;

    public override void Init()
    {
        // m_state and m_front are not entries in this list, and SkyFront is not a
        // BaseTimeFilterData at all.
        m_datas = new List<BaseTimeFilterData>()
        {
            m_sky,
            m_cloud,
            m_ground,
            m_back,
            m_water,
            m_reflectedLight,
            m_lightCamera,
            m_effect
        };
    }

    public override List<BaseTimeFilterData> GetData()
    {
        Init();

        // The Select changes the entries in place and returns the same objects. For example, with
        // m_isColorMask false, the sky, ground, back and water entries all get false, while the
        // cloud, reflected light, light camera and effect entries pass through unchanged.
        m_datas = m_datas.Select((d) =>
        {
            var data = d as BaseColorMaskData;
            if (data != null)
            {
                data.m_isColorMask = this.m_isColorMask;
                return data;
            }
            return d;
        }).ToList();

        return m_datas;
    }
}
public abstract class BaseTimeFilterData : BaseData
{

}

[System.Serializable]
public class CloudData : BaseTimeFilterData
{
    public List<BackCloud> m_backClouds = null;
}
[System.Serializable]
public class SkyData : BaseColorMaskData
{
    public Sprite m_sprite = null;

    public List<BackCloud> m_backClouds = null;

    public bool m_useLoopCloud = false;
    public Sprite m_loopcloud = null;

    public List<SkyFront> m_skyFronts = null;

    public List<Sprite> m_another = null;
}
[System.Serializable]
public class SkyFront
{
    public Sprite m_sprite = null;
    public Vector3 m_position = Vector3.zero;
    public Vector2 m_size = Vector2.zero;
}

public abstract class BaseColorMaskData : BaseTimeFilterData
{
    public Vector3 m_HSV;
    /// <summary>
    /// Hidden in the inspector because GetData always overwrites it with the asset's own flag.
    /// </summary>
    [HideInInspector]
    public bool m_isColorMask = false;
}

[System.Serializable]
public class LightCameraData : BaseTimeFilterData
{
    public Color m_maskColor;

    public bool m_useLight = false;
    public Vector3 m_lightPosition = Vector3.zero;
    public Color m_lightcolor;
}

[System.Serializable]
public class GroundColorData : BaseColorMaskData
{

}
[System.Serializable]
public class BackColorData : BaseColorMaskData
{

}
[System.Serializable]
public class WaterColorData : BaseColorMaskData
{

}
[System.Serializable]
public class ReflectiedLightColorData : BaseTimeFilterData
{
    public Color  m_color;
    public bool m_useLight = false;
}
[System.Serializable]
public class EffectData : BaseTimeFilterData
{
	public List<EffectController> m_effects = null;
}
