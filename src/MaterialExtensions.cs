using UnityEngine;
using UnityEngine.UI;
public static class MaterialExtensions
{
    /// <summary>
    /// Prefers the UI Image material and falls back to the Renderer material when there is no Image
    /// or it has none.
    /// </summary>
    public static Material GetMaterial(this GameObject _g)
    {
        Image image = _g.GetComponent<Image>();
        Material material = image != null ? image.material : null;

        if (material == null)
        {
            material = _g.GetComponent<Renderer>().material;
        }

        return material;
    }

    public static void ColorMaskShaderSetting(this Material _m, Color _maskColor, bool _isMask)
    {
        _m.SetColor("_MaskColor", _maskColor);
        // The shader reads the mask flag as an int, where 1 enables the mask and 0 disables it.
        int isColorMaskValue = _isMask ? 1 : 0;

        _m.SetInt("_IsColorMask", isColorMaskValue);
    }

    /// <summary>
    /// HSV overload: x is hue, y is saturation and z is value.
    /// </summary>
    public static void ColorMaskShaderSetting(this Material _m, Vector3 _maskHSV, bool _isMask)
    {
        _m.SetFloat("_Hue", _maskHSV.x);
        _m.SetFloat("_Sat", _maskHSV.y);
        _m.SetFloat("_Val", _maskHSV.z);

        int isColorMaskValue = _isMask ? 1 : 0;

        _m.SetInt("_IsColorMask", isColorMaskValue);
    }

}
