/*
 * Singleton in-game HUD that slides in or out through an Animator bool and shows the boss's health
 * and escape progress on two sliders.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// ゲーム中の情報UI
/// </summary>
public class GameInfoUI : MonoBehaviour
{
    public static GameInfoUI main;

    [SerializeField] private Slider m_BossHealthGauge = null, m_BossEscapeGauge = null;
    [SerializeField] private GameObject m_HealthCore;

    Animator m_Anim;

    void Awake()
    {
        main = this;
        m_Anim = GetComponent<Animator>();
    }

    public void SwitchGameUI(bool _switch)
    {
        m_Anim.SetBool("IsSwitch", _switch);
    }

    #region FRICKのゲージ

    public void UpdateHealthGauge(int _nowHealth, int _maxHealth)
    {
        // The float casts avoid integer division: 3 of 10 gives 0.3 rather than 0.
        m_BossHealthGauge.value = (float)_nowHealth / (float)_maxHealth;

        FrickEffectManager.main.PlayEffect(m_BossHealthGauge.targetGraphic.gameObject.transform.position,FrickEffectManager.ParticleType.HealthHit);
    }

    public void DestroyHealthCore()
    {
        m_HealthCore.SetActive(false);
    }

    public void UpdateEscapeGauge(float _nowEscape, float _maxEscape)
    {
        var t_Escape= _nowEscape;

        if(FrickManager.main.m_IsTutorial)
        {
            // In the tutorial, escape never counts below 0.1, so the gauge stops short of full.
            if(t_Escape<0.1)
            {
                t_Escape =0.1f;
            }
        }

        // Inverted: a remaining escape of 0 fills the gauge, and one equal to the maximum empties
        // it.
        m_BossEscapeGauge.value =1- (float)t_Escape / (float)_maxEscape;
    }



    public void BossApeer()
    {

        ActionLogCore.Instance.LatestAction("FrickBossApper");

    }

    #endregion

}
