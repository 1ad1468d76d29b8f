/*
 * Pushes pond light settings into this object's material from three data types: mask textures and
 * pivot, light color, and wave parameters. PullOutChange then scales the light, shifts it sideways
 * and, near full drain, switches the mask.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class LightShaderController : MonoBehaviour,IReferData<LightData>,IPullOutChange,IReferData<ReflectiedLightColorData>,IReferData<EmptyWaterData>
{
    //プロパティ
    Material m_mat;
    const string RED_MASK = "_MaskTexRed";
    const string RED_MASK_EMPTY = "_MaskTexRedEmpty";
    const string PIVOT_X = "_Pivot_X";
    const string PIVOT_Y = "_Pivot_Y";
    const string ADD_SCALE_MAGNI = "_AddScalingMagni";
    const string RATE = "_Rate";
    const string OFFSET_X = "_OffsetX";
    [SerializeField] float m_maxScale;
    [SerializeField] float m_minScale;
    float m_offsetEnd = 0.05f;
    [SerializeField] Vector2 m_moveStartEnd = new Vector2(0.2f,0.8f);

    public void ReferData(LightData _data)
    {
        m_mat = gameObject.GetMaterial();

        m_mat.SetTexture(RED_MASK, _data.m_sprite.texture);
        m_mat.SetTexture(RED_MASK_EMPTY, _data.m_redMaskEmpty.texture);

        m_mat.SetFloat(PIVOT_X, _data.m_pivot.x);
        m_mat.SetFloat(PIVOT_Y, _data.m_pivot.y);

        m_maxScale = _data.m_maxScale;
        m_minScale = _data.m_minScale;
    }

    public void PullOutChange(float _rate)
    {
        if (m_mat == null)
        {
            m_mat = gameObject.GetMaterial();
            // _MaskChange is set to 0 only when the material is first fetched here; if a ReferData
            // call fetched it earlier, this step does not run.
            m_mat.SetInt("_MaskChange", 0);
        }

        //水抜けバランス調整
        float magni = Mathf.Lerp(m_maxScale, m_minScale, _rate);

        // magni runs from m_maxScale at rate 0 to m_minScale at rate 1.
        m_mat.SetFloat(ADD_SCALE_MAGNI, magni);
        m_mat.SetFloat(RATE, _rate);


        // Maps the rate into the m_moveStartEnd range and clamps it to 0..1. With the defaults 0.2
        // and 0.8, rate 0.5 gives 0.5 and an offset of 0.025, while rates at or below 0.2 give 0.
        float moveoffset = (_rate - m_moveStartEnd.x) / (m_moveStartEnd.y - m_moveStartEnd.x);
        moveoffset = Mathf.Max(0.0f, Mathf.Min(1.0f, moveoffset));
        m_mat.SetFloat(OFFSET_X, Mathf.Lerp(0.0f, m_offsetEnd, moveoffset));

        // Above 0.99 the mask switches to 1, and nothing in this class sets it back to 0 except a
        // fresh material fetch.
        if(_rate > 0.99f)
        {
            m_mat.SetInt("_MaskChange", 1);
        }
    }

    public void ReferData(ReflectiedLightColorData _data)
    {
        var mat = gameObject.GetMaterial();

        mat.ColorMaskShaderSetting(_data.m_color, _data.m_useLight);
        // The object is hidden whenever the data turns the light off.
        gameObject.SetActive(_data.m_useLight);
    }

    public void ReferData(EmptyWaterData _data)
    {
        m_mat = gameObject.GetMaterial();

        // Wave power and speed are fixed here; only the origin and radius come from the data.
        m_mat.SetFloat("_Power", 0.05f);
        m_mat.SetFloat("_Speed", 24f);

        m_mat.SetFloat("_WavePivot_X", _data.m_waveOrigin.x);
        m_mat.SetFloat("_WavePivot_Y", _data.m_waveOrigin.y);

        m_mat.SetFloat("_WaveRadius_X", _data.m_waveRadius.x);
        m_mat.SetFloat("_WaveRadius_Y", _data.m_waveRadius.y);
    }
}
