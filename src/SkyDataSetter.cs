using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Chooses the sky sprite and passes cloud and front-layer data on to their controllers.
/// </summary>
public class SkyDataSetter : MonoBehaviour, IReferData<SkyData>
{
    [SerializeField]
    private CloudLoopController m_scrollCloud;
    [SerializeField]
    private SkyFrontController m_skyFront;
    [SerializeField]
    private CloudManager m_cloud;
    [SerializeField]
    private Weather m_weather;

    public void ReferData(SkyData _data)
    {
        List<Sprite> another = _data.m_another;
        GetComponent<Image>().sprite = SkyDecide(another, _data.m_sprite);
        m_scrollCloud.DataSet(_data.m_useLoopCloud, _data.m_loopcloud);
        m_skyFront.CreateAll(_data.m_skyFronts);
        m_cloud.SetData(_data.m_backClouds,_data.m_HSV,_data.m_isColorMask);
    }

    /// <summary>
    /// With no alternatives listed, or in any weather other than Sun, the default sprite is used.
    /// Otherwise one alternative is picked at random.
    /// </summary>
    private Sprite SkyDecide(List<Sprite> _sprite, Sprite _default)
    {
        // In other weather the branch below still turns the light off.
        if (_sprite.Count <= 0 && m_weather == Weather.Sun)
        {
            return _default;
        }

        if (m_weather != Weather.Sun)
        {
            // Non-fine weather also turns off the time-based sky light.
            TimeSkyEffectManager.Instance.DisuseLight();
            return _default;
        }

        int count = Random.Range(0, _sprite.Count);

        if (count == _sprite.Count)
        {
            return _default;
        }

        return _sprite[count];
    }
}
