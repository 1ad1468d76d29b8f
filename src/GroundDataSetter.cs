/*
 * Feeds ground data to this object's material, fetched once and cached by Mat. Ground data sets
 * the sprite, scale range, offset and an optional mask texture; color data applies the color mask;
 * PullOutChange maps a 0 to 1 rate linearly onto the scale range, so min 1, max 1.5 and rate 0.4
 * give 1.2.
 */
using UnityEngine;
using UnityEngine.UI;

public class GroundDataSetter : MonoBehaviour, IReferData<GroundData>,IReferData<GroundColorData>, IPullOutChange
{
    private Material m_mat;
    private float m_maxScale;
    private float m_minScale;

    public void PullOutChange(float _rate)
    {
        Mat.SetFloat("_AddScalingMagni", Mathf.Lerp(m_minScale, m_maxScale, _rate));
    }

    public void ReferData(GroundData _data)
    {
        GetComponent<Image>().sprite = _data.m_sprite;
        m_maxScale = _data.m_maxScale;
        m_minScale = _data.m_minScale;
        Mat.SetFloat("_Offset", _data.m_offset);
        if (_data.m_redMask)
        {
            Mat.SetTexture("_Mask", _data.m_redMask.texture);
        }
    }

    public void ReferData(GroundColorData _data)
    {
        Mat.ColorMaskShaderSetting(_data.m_HSV, _data.m_isColorMask);
    }

    private Material Mat
    {
        get
        {
            if (m_mat == null)
            {
                m_mat = this.gameObject.GetMaterial();
            }
            return m_mat;
        }
    }
}
