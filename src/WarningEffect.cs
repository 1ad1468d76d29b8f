/*
 * Controls the warning animator. StartSuggetion plays the warning at a speed set by a 0-to-1
 * ratio. StartEffect plays the boss cue and keeps a callback that StartEffectEnd runs once, and
 * ChangeShadow picks the boss shadow animation. Both paths share the IsPlay flag and the animator
 * speed, so the boss cue resets the speed to 1.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class WarningEffect : MonoBehaviour
{
    public static WarningEffect main;
    private Animator m_Anim;
    private UnityAction m_EndAnimAction;

    [SerializeField] private Animator m_BossAnim;
    [SerializeField] private List<RuntimeAnimatorController> m_BossAnimation;

    /// <summary>
    /// Speed range for StartSuggetion: a ratio of 0 gives 0.5 and a ratio of 1 gives 3.
    /// </summary>
    private float minSpeed = 0.5f;
    private float maxSpeed = 3;

    private void Awake()
    {
        main = this;
        m_Anim = GetComponent<Animator>();
    }
    private void Start()
    {
        m_Anim = GetComponent<Animator>();
    }
    /// <summary>
    /// 魚が逃げそうなレベルの値
    /// </summary>
    /// <param name="_speedLerp">割合</param>
    public void StartSuggetion(float _speedLerp)
    {
        m_Anim.SetBool("IsPlay", true);
        // Mathf.Lerp clamps the ratio, so 0.5 gives 1.75 and any value above 1 still gives 3.
        m_Anim.speed = Mathf.Lerp(minSpeed, maxSpeed, _speedLerp);
    }
    /// <summary>
    /// アニメ終了
    /// </summary>
    public void EndSuggetion()
    {
        m_Anim.SetBool("IsPlay", false);
    }
    /// <summary>
    /// ボスの影エフェクト
    /// </summary>
    public void StartBossEffect()
    {
        // Undoes any speed a warning set, so the boss cue plays at normal rate.
        m_Anim.speed = 1;
        m_Anim.SetTrigger("IsBoss");
    }
    /// <summary>
    /// SE カメラのシャッタ音
    /// </summary>
    public void PlayShutter()
    {
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("50Rescre_Shutter");
    }

    /// <summary>
    /// ボスの影を生成
    /// </summary>
    /// <param name="_type"></param>
    public void ChangeShadow(ShadowType _type)
    {
        // Each of the eight shadow types maps to a fixed index from 0 to 7, so m_BossAnimation
        // needs at least eight controllers in that order. Any other type leaves the current
        // controller in place.
        switch (_type)
        {
            case ShadowType.NormalFish:
                m_BossAnim.runtimeAnimatorController = m_BossAnimation[0];
                break;
            case ShadowType.BigFish:
                m_BossAnim.runtimeAnimatorController = m_BossAnimation[1];
                break;
            case ShadowType.Bug:
                m_BossAnim.runtimeAnimatorController = m_BossAnimation[2];
                break;
            case ShadowType.Flog:
                m_BossAnim.runtimeAnimatorController = m_BossAnimation[3];
                break;
            case ShadowType.Turtle:
                m_BossAnim.runtimeAnimatorController = m_BossAnimation[4];
                break;
            case ShadowType.Crab:
                m_BossAnim.runtimeAnimatorController = m_BossAnimation[5];
                break;
            case ShadowType.Tanishi:
                m_BossAnim.runtimeAnimatorController = m_BossAnimation[6];
                break;
            case ShadowType.Unagi:
                m_BossAnim.runtimeAnimatorController = m_BossAnimation[7];
                break;
        }
    }

    public void StartEffect(UnityAction _action)
    {
        m_EndAnimAction = _action;
        StartBossEffect();
    }

    public void StartEffectEnd()
    {
        if (m_EndAnimAction != null)
        {
            m_EndAnimAction();
        }
        m_Anim.SetBool("IsPlay", false);
        // Cleared after running, so a repeated end call runs no callback.
        m_EndAnimAction = null;
    }
}
