/*
 * Drives a tail mesh's shader. ReferData copies the tail data's texture, vibration power, sine
 * width and speed, flutter start and axis into the material, and Animation feeds in the current
 * time each frame. Power can also be blended from the material's starting value toward a target.
 */
using UnityEngine;
using System.Linq;

public class TailShaderController : MonoBehaviour,IAnimation,IReferData<TailData>
{
    private Material m_mat;
    private MeshRenderer m_renderer;
    
    private float m_defaultPower;

    private const string SIN_WIDTH = "_SinWidth";
    private const string SIN_SPEED = "_SinSpeed";
    private const string TIME = "_Second";
    private const string POWER = "_VibrationPower";
    private const string FLUTTER_START_X = "_FlutterStart_X";
    private const string CAN_ANIMATION = "_IsFluttering";
    private const string AXIS = "_RotateAxis";

    private void Awake()
    {
        m_renderer = GetComponent<MeshRenderer>();
        // Reading material gives this renderer its own material copy, so these settings stay local
        // to this tail.
        m_mat = m_renderer.material;
        // Captured once in Awake, before any data is applied, as the starting point for
        // SetPowerLerp.
        m_defaultPower = m_mat.GetFloat(POWER);
    }

    public void SetTime(float _time)
    {
        m_mat.SetFloat(TIME, _time);
    }
    public void SetPower(float _power)
    {
        m_mat.SetFloat(POWER, _power);
    }
    public void SetPowerLerp(float _targetpower,float _rate)
    {
        // Rate 0 gives the power from Awake and 1 gives the target; with default 1, target 2 and
        // rate 0.5, the power is 1.5.
        float power = Mathf.Lerp(m_defaultPower, _targetpower, _rate);
        SetPower(power);
    }
    public void CanAnimation(bool _value)
    {
        int i = 0;
        // The shader flag takes an int: 1 for on, 0 for off.
        if (_value)i = 1;
        m_mat.SetInt(CAN_ANIMATION,i);
    }
    public void Animation()
    {
        // Uses scene time rather than a per-object counter, so every tail shares one phase clock.
        SetTime(Time.time);
    }

    public void ReferData(TailData _data)
    {

        if (_data.m_sprite == null)
        {
            CanAnimation(false);
            // A missing sprite hides the mesh and stops fluttering; the other shader values are
            // left as they were.
            m_renderer.enabled = false;
            return;
        }
        m_renderer.enabled = true;
        CanAnimation(true);
        m_mat.SetTexture("_MainTex", _data.m_sprite.texture);
        transform.SetTransformLocalPosition(_data.m_transform);
        // Power is capped at 2: data of 3.5 becomes 2, while lower values pass through unchanged.
        float power = Mathf.Min(2, _data.m_vibrationPower);
        SetPower(power);
        m_mat.SetFloat(SIN_WIDTH, _data.m_sinWidth);
        m_mat.SetFloat(SIN_SPEED, _data.m_sinSpeed);
        m_mat.SetFloat(FLUTTER_START_X, _data.m_flutterStartX);
        // The shader receives the axis enum's numeric value.
        m_mat.SetInt(AXIS, (int)_data.m_axis);
    }
}
