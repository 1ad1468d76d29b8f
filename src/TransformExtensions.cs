/*
 * Extension methods that copy stored transform data onto a Transform or RectTransform. Others
 * overwrite chosen axes of the world position and keep the rest, returning the position they
 * wrote.
 */
using UnityEngine;
public static class TransformExtensions
{
    public static void SetTransform(this Transform _t, TransformData _data)
    {
        _t.position = _data.m_position;
        _t.rotation = Quaternion.Euler(_data.m_rotation); ;
        _t.localScale = _data.m_scale;
    }

    public static void SetTransformLocalPosition(this Transform _t, TransformData _data)
    {
        _t.localPosition = _data.m_position;
        // Position here is local, while rotation is set in world space.
        _t.rotation = Quaternion.Euler(_data.m_rotation);
        _t.localScale = _data.m_scale;
    }

    /// <summary>
    /// 単体のX軸の値を変更する。
    /// </summary>
    public static Vector3 SetPositionX(this Transform _t, float _x)
    {
        var pos = _t.position;
        pos.x = _x;
        _t.position = pos;

        return pos;
    }

    /// <summary>
    /// 単体のY軸の値を変更する。
    /// </summary>
    public static Vector3 SetPositionY(this Transform _t, float _y)
    {
        var pos = _t.position;
        pos.y = _y;
        _t.position = pos;
        return pos;

    }

    /// <summary>
    /// 単体のZ軸の値を変更する。
    /// </summary>
    public static Vector3 SetPositionZ(this Transform _t, float _z)
    {
        var pos = _t.position;
        pos.z = _z;

        return _t.position = pos;
    }

    /// <summary>
    /// 単体のX軸、Y軸の値を変更する。
    /// </summary>
    public static Vector3 SetPositionXY(this Transform _t, float _X, float _y)
    {
        // The Vector2 overload already writes the position, so this assignment writes the same
        // value a second time.
        return _t.position = SetPositionXY(_t, new Vector2(_X, _y)); ;
    }

    /// <summary>
    /// Setter拡張
    /// </summary>
    /// <param name="_xy"></param>
    public static Vector3 SetPositionXY(this Transform _t, Vector2 _xy)
    {
        // The conversion sets z to 0, and the next line replaces it with the current z, so only x
        // and y change.
        Vector3 value = _xy;
        value.z = _t.position.z;
        _t.position = value;
        return value;
    }

    public static Vector3 SetPositionYZ(this Transform _t, float _y, float _z)
    {
        var x = _t.position;
        return _t.position = (new Vector3(x.x, _y, _z));
    }

    public static Vector3 SetPositionXZ(this Transform _t, float _x, float _z)
    {
        var vec = new Vector3(_x, _t.position.y, _z);
        _t.position = vec;

        return vec;
    }

    public static void SetTransform(this RectTransform _r, RecttransformData _data)
    {
        // Position is local, and sizeDelta sets the size relative to the anchors.
        _r.localPosition = _data.m_position;
        _r.sizeDelta = _data.m_size;
        _r.localScale = _data.m_scale;

    }
}
