/*
 * Sets up the water image and its material from full-water data, drives the water scale with the
 * drain rate and applies the water color mask.
 */
using UnityEngine;
using UnityEngine.UI;


public class PondShaderController : MonoBehaviour, IReferData<FullWaterData>,IPullOutChange,IReferData<WaterColorData>
{
    Material m_material;
    [SerializeField] float m_maxScale = 1.0f;
    [SerializeField] float m_minScale = -1.0f;

    public void ReferData(FullWaterData _data)
    {
        GetComponent<Image>().sprite = _data.m_sprite;
        // PullOutChange reuses this material and also fetches it itself if ReferData has not run.
        m_material = GetComponent<Image>().material;

        m_material.SetFloat("_Pivot_X", _data.m_pivot.x);
        m_material.SetFloat("_Pivot_Y", _data.m_pivot.y);
        m_material.SetTexture("_MaskTexRed", _data.m_redMask.texture);

        m_material.SetFloat("_SinWidth", _data.m_sinWidth);
        m_material.SetFloat("_SinSpeed", _data.m_sinSpeed);
        m_material.SetFloat("_SinWave", _data.m_sinWave);

        m_material.SetFloat("_Scaling_X", _data.m_scalingCorrection.x);
        m_material.SetFloat("_Scaling_Y", _data.m_scalingCorrection.y);

        m_maxScale = _data.m_maxScale;
        m_minScale = _data.m_minScale;

        // The full-water data decides whether fish spawn; true stops the spawner.
        FishSpawnerRect.Instance.Active(_data.m_nousespawner);
    }

    public void PullOutChange(float _rate)
    {
        if (m_material == null)
        {
            m_material = GetComponent<Image>().material;
        }

        // With the defaults, rate 0 gives 1, rate 0.5 gives 0 and rate 1 gives -1.
        m_material.SetFloat("_AddScalingMagni", Mathf.Lerp(m_maxScale, m_minScale, _rate));
    }

    public void ReferData(WaterColorData _data)
    {
        var mat = gameObject.GetMaterial();

        mat.ColorMaskShaderSetting(_data.m_HSV, _data.m_isColorMask);
    }
}
