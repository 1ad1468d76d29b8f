/*
 * Every frame, passes three inspector values to a MaterialController's SetFloat under the names
 * "_Velocity_X", "_Velocity_Y" and "_Alpha".
 */
using UnityEngine;

/// <summary>
/// 水面屈折処理
/// </summary>
public class WaterSurfaceEffect : MonoBehaviour
{
    public float m_noiseInterval = 0.5f;    // ノイズ値の間隔

    public MaterialController m_waterSurfaceController;    // 水面のマテリアルコントローラー

    [Range(0, 1)]
    public float m_VelocityX;
    [Range(0, 1)]
    public float m_VelocityY;
    [Range(0, 1)]
    public float m_Alpha;

    private const string WATER_VELOCITY_X = "_Velocity_X";
    private const string WATER_VELOCITY_Y = "_Velocity_Y";

    private float m_nextX;                // 次のX軸の値
    private float m_currentX;             // 現在のX軸の値
    private float m_updateTime;

    private void Start()
    {
        // When none is assigned in the inspector, the controller is taken from the same object.
        if (m_waterSurfaceController == null)
        {
            m_waterSurfaceController = GetComponent<MaterialController>();
        }
    }
    private void Update()
    {
        OneOverFNoise();
    }

    private void OneOverFNoise()
    {
        // The values are sent every frame, so changes made in the inspector at runtime take effect
        // on the next frame.
        m_waterSurfaceController.SetFloat(WATER_VELOCITY_X, m_VelocityX);
        m_waterSurfaceController.SetFloat(WATER_VELOCITY_Y, m_VelocityY);
        m_waterSurfaceController.SetFloat("_Alpha", m_Alpha);
    }
}
