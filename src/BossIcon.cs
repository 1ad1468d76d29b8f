/*
 * Singleton that maps a 0–1 value to its Animator's playback speed and plays a boss particle
 * effect at its own position, except while FishSpawner reports a boss wave.
 */
using UnityEngine;

public class BossIcon : MonoBehaviour
{
    public static BossIcon main;

    Animator m_Anim;

    float maxSpeed = 5f;
    float minSpeed = 0.1f;
    // Start is called before the first frame update
    void Awake()
    {
        main = this;
        m_Anim = GetComponent<Animator>();
    }

    public void UpdateAnimationSpeed(float _speed)
    {
        // SmoothStep clamps the input to 0–1 and eases it; 0.5 gives 2.55.
        var t_speed = Mathf.SmoothStep(minSpeed, maxSpeed, _speed);
        m_Anim.speed = t_speed;
    }


    public void PlayEffect()
    {
        if (FishSpawner.Instance.m_IsBossWave)
        {
            return;
        }

        FrickEffectManager.main.PlayEffect(transform.position, FrickEffectManager.ParticleType.BossEffect);

    }

}
