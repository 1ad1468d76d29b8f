/*
 * Applies an ImageData's sprite and image type to a UI Image; the fill method and fill origin are
 * copied only when the type is Filled.
 */
using UnityEngine;
using UnityEngine.UI;

public static class ImageExtensions
{
    public static void SetImageData( this Image _i, ImageData _data )
    {
        _i.sprite = _data.m_sprite;
        _i.type = _data.m_type;
        if ( _data.m_type == Image.Type.Filled )
        {
            _i.fillMethod = _data.m_fillMethod;
            _i.fillOrigin = (int)_data.m_origin;
        }
    }

    public static bool IsFillMode( this Image _i )
    {
        return _i.type == Image.Type.Filled;
    }
}
