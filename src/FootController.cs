/*
 * Drives one fish foot or tail part. DataSet places its sprite and stores the animation parameters
 * and a rotation axis. Animation, called each frame by the owner, swings or shifts the part in
 * alternating pause and play windows. The type's name decides which motion runs, so a name
 * containing both words both translates and rotates.
 */
using System;
using UnityEngine;

public class FootController : MonoBehaviour
{
    private float m_time;
    private FootAnimationParameter m_param;
    private Func<float, Quaternion> m_RotationFunc;
    private float m_animationTime;
    private Vector2 m_defaultPosition;

    public void Animation()
    {
        // Nothing animates until DataSet has chosen an axis function.
        if (m_RotationFunc == null) return;
        if (m_param.m_type == FootAnimationType.None) return;
        m_animationTime += Time.deltaTime;
        // Windows alternate in whole multiples of the stop time: with stop time 1 and clock 2.5,
        // 2.5 truncates to 2, which is even, so this frame pauses. A negative clock, from a
        // negative offset, also pauses.
        bool isAnimation = (int)(m_animationTime / m_param.m_animationStopTime) % 2 == 0 || m_animationTime < 0;
        // Play-first swaps which windows move, so the first window plays instead of pausing.
        if (m_param.m_isPlayAnimationFirst) isAnimation = !isAnimation;
        if (isAnimation) return;
        // Phase advances by 2π per second times the speed, so speed 1 gives one sine cycle per
        // second.
        m_time += Time.deltaTime * m_param.m_animationSpeed * Mathf.PI * 2;
        if (m_param.m_type.ToString().Contains("Translate"))
        {
            Translate(m_time);
        }
        if (m_param.m_type.ToString().Contains("Rotation"))
        {
            Rotate(m_time);
        }
    }
    private void Rotate(float _time)
    {
        _time = Mathf.Max(0, _time);
        float angle = m_param.m_rotateAngle;
        if (m_param.m_type.ToString().Contains("OnlyPositive"))
        {
            // Halving the phase and taking the absolute value keeps the angle between zero and the
            // full angle, on one side only.
            angle *= Mathf.Abs(Mathf.Sin(_time / 2));
            transform.localRotation = m_RotationFunc(angle);
        }
        else
        {
            angle *= Mathf.Sin(_time);
            transform.localRotation = m_RotationFunc(angle);
        }
    }
    public void DataSet(ObjectBaseData _data)
    {
        StopAllCoroutines();
        var renderer = GetComponent<SpriteRenderer>();
        if (_data.m_sprite == null)
        {
            renderer.sprite = null;
            return;
        }
        transform.SetTransformLocalPosition(_data.m_transform);
        renderer.sprite = _data.m_sprite;
        renderer.sortingOrder = _data.m_orderinLayer;
        FootAnimationParameter data = _data.m_animationParam;
        m_param = _data.m_animationParam;
        // The offset starts this part's window clock, shifting its pause and play windows against
        // those of other parts.
        m_animationTime = data.m_offset;
        // The rest position is taken after the data position is applied, and Translate measures
        // from it.
        m_defaultPosition = transform.localPosition;
        m_RotationFunc = DecideRotationAxis(data.m_axis);
    }
    public void TimerInit()
    {
        m_time = 0;
    }
    private Func<float, Quaternion> DecideRotationAxis(RotateAxis _axis)
    {
        switch (_axis)
        {
            case RotateAxis.Z: return (float z) => Quaternion.Euler(0, 0, z);
            case RotateAxis.Y: return (float y) => Quaternion.Euler(0, y, 0);
            // Any axis other than Z or Y rotates about X.
            default: return (float x) => Quaternion.Euler(x, 0, 0);
        }
    }
    private void Translate(float _time)
    {
        _time = Mathf.Max(0, _time);
        transform.localPosition = m_defaultPosition + m_param.m_translateVelocity * Mathf.Abs(Mathf.Sin(_time / 2));
    }
    public void Refresh()
    {
        // Only the sprite is cleared; the stored parameters and axis stay.
        GetComponent<SpriteRenderer>().sprite = null;
    }
}
