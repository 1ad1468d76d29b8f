/*
 * Applies background data to this object: the sprite goes to its Image, and the HSV values and
 * mask flag go to its material's color mask.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackDataSetter : MonoBehaviour, IReferData<BackData> , IReferData<BackColorData>
{
    public void ReferData(BackData _data)
    {
        GetComponent<Image>().sprite = _data.m_sprite;
    }

    public void ReferData(BackColorData _data)
    {
        var material = this.gameObject.GetMaterial();
        material.ColorMaskShaderSetting(_data.m_HSV, _data.m_isColorMask);
    }
}
