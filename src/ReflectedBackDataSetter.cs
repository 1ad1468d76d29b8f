/*
 * Sets the reflected background sprite on this Image and applies water color HSV values and the
 * mask flag to its material.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReflectedBackDataSetter : MonoBehaviour,IReferData<ReflectedBackData>,IReferData<WaterColorData>
{
    public void ReferData(ReflectedBackData _data)
    {
        GetComponent<Image>().sprite = _data.m_sprite;
    }

    public void ReferData(WaterColorData _data)
    {
        var material = this.gameObject.GetMaterial();
        material.ColorMaskShaderSetting(_data.m_HSV, _data.m_isColorMask);
    }
}
