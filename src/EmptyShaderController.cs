/*
 * Drives an empty-water shader and a splash object. Empty-water data sets the sprite, splash
 * position, wave shader values and whether the effect is used; water color data clears the empty
 * flag and applies the color mask. Once enabled, PullOutChange with a rate of at least 0.99 sets
 * the empty flag and shows the splash.
 */
using UnityEngine;
using UnityEngine.UI;

public class EmptyShaderController : MonoBehaviour, IReferData<EmptyWaterData>, IReferData<WaterColorData>, IPullOutChange
{
    private Material m_mat;
    private const string IS_EMPTY = "_IsEmpty";
    [SerializeField]
    private GameObject m_waterSprashPrefab;
    private GameObject m_waterSprash;
    private bool m_useEffect;

    private void Awake()
    {
        // The splash is instantiated once under this object, so the data's splash position is local
        // to it, and stays hidden until PullOutChange shows it.
        m_waterSprash = Instantiate(m_waterSprashPrefab, transform);
        m_waterSprash.SetActive(false);
    }

    public void PullOutChange(float _rate)
    {
        if (!m_useEffect)
        {
            return;
        }

        // Lower rates change nothing; the flag and splash are not turned back off here.
        if (_rate >= 0.99f)
        {
            if (m_mat == null)
            {
                m_mat = this.gameObject.GetMaterial();
            }
            m_mat.SetInt(IS_EMPTY, 1);
            m_waterSprash.SetActive(true);
        }
    }

    public void ReferData(EmptyWaterData _data)
    {
        if (m_mat == null)
        {
            m_mat = this.gameObject.GetMaterial();
        }
        GetComponent<Image>().sprite = _data.m_sprite;
        m_waterSprash.transform.localPosition = _data.m_sprashPosition;
        m_mat.SetFloat("_Power", 0.05f);
        m_mat.SetFloat("_Speed", 24f);
        m_mat.SetFloat("_WavePivot_X", _data.m_waveOrigin.x);
        m_mat.SetFloat("_WavePivot_Y", _data.m_waveOrigin.y);
        m_mat.SetFloat("_WaveRadius_X", _data.m_waveRadius.x);
        m_mat.SetFloat("_WaveRadius_Y", _data.m_waveRadius.y);
        m_useEffect = _data.m_useEmptyEffect;
    }

    public void ReferData(WaterColorData _data)
    {
        // Refetches the material, replacing the cached one, and sets the empty flag to 0 so a
        // previous emptying is undone.
        m_mat = this.gameObject.GetMaterial();
        m_mat.SetInt(IS_EMPTY, 0);
        m_mat.ColorMaskShaderSetting(_data.m_HSV, _data.m_isColorMask);
    }
}
