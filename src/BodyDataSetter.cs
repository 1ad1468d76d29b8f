/*
 * Applies body data to the attached sprite renderer and places the object from the data's
 * transform, then shifts it by a fixed offset.
 */
using UnityEngine;

public class BodyDataSetter : MonoBehaviour, IReferData<BodyData>
{
    public Vector2 offset;

    public void ReferData(BodyData _data)
    {
        var renderer = GetComponent<SpriteRenderer>();
        if (_data.m_sprite != null)
        {
            renderer.sprite = _data.m_sprite;
            renderer.sortingOrder = _data.m_orderinLayer;
        }
        else
        {
            renderer.sprite = null;
        }
        transform.SetTransformLocalPosition(_data.m_transform);
        // Runs after the data position is set, so the offset is added on top of it, in the
        // object's own space.
        transform.Translate(offset);
    }
}
