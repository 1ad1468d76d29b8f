/*
 * Each call tells FishSpawner the side of the wave (true for right, false for left) and emits one
 * particle from that side's system.
 */
using UnityEngine;

public class WaveController : MonoBehaviour
{
    [SerializeField]
    private ParticleSystem m_Right = default;
    [SerializeField]
    private ParticleSystem m_Left = default;

    /// <summary>波を右側に発生</summary>
    public void PlayRightWave()
    {
        FishSpawner.Instance.WaveEffect(true);
        m_Right.Emit(1);
    }
    /// <summary>波を左側に発生</summary>
    public void PlayLeftWave()
    {
        FishSpawner.Instance.WaveEffect(false);
        m_Left.Emit(1);
    }
}
