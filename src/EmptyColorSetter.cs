/*
 * Applies water color HSV values and the mask flag to this object's material color mask.
 */
using UnityEngine;

public class EmptyColorSetter : BaseTimeFilterDataReceiver<WaterColorData>, IReferData<WaterColorData>
{
    public void ReferData(WaterColorData _data)
    {
        var material = this.gameObject.GetMaterial();
        material.ColorMaskShaderSetting(_data.m_HSV, _data.m_isColorMask);
    }
}
