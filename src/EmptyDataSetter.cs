/*
 * Sets the empty-water sprite on this object's Image, and applies water color HSV values and mask
 * flag to its material.
 */
using UnityEngine;
using UnityEngine.UI;

public class EmptyDataSetter : MonoBehaviour, IReferData<EmptyWaterData>, IReferData<WaterColorData>
{
    public void ReferData(EmptyWaterData _data)
    {
        GetComponent<Image>().sprite = _data.m_sprite;


    }

    public void ReferData(WaterColorData _data)
    {
        var material = this.gameObject.GetMaterial();
        material.ColorMaskShaderSetting(_data.m_HSV, _data.m_isColorMask);
    }
}
