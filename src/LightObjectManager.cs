/*
 * Applies light and camera data. It switches the 2D lighting system and light objects on or off,
 * tints the light camera's background, then places and colors the light sprite.
 */
using Light2D;
using UnityEngine;

public class LightObjectManager : MonoBehaviour, IReferData<LightCameraData>
{
    [SerializeField] LightingSystem m_system;
    [SerializeField] Camera m_lightCamera;
    [SerializeField] GameObject m_lights;

    public void ActiveLight(bool _active,Color _maskColor)
    {
        m_system.enabled = _active;
        m_lights.SetActive(_active);
        m_lightCamera.backgroundColor = _maskColor;
    }

    public void ReferData(LightCameraData _data)
    {
        var tf = _data.m_useLight;

        ActiveLight(tf, _data.m_maskColor);
        m_lights.transform.position = _data.m_lightPosition;
        m_lights.GetComponent<LightSprite>().Color = _data.m_lightcolor;
    }

}
