/*
 * Drives a countdown overlay. StartEffect stores a callback, plays the countdown sound and starts
 * the animation. The Count and font methods set the text for each step, and StartEffectEnd runs
 * the stored callback once, stops the animation and clears it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ReadyEffect : MonoBehaviour
{
    public static ReadyEffect main;
    
    private Animator m_Anim;
    private UnityAction m_StartAction;
    [SerializeField] private Text m_CountText;//3 2 1 救出開始！のテキスト

    [SerializeField] private Font m_DefaultFont;//通常のテキスト
    [SerializeField] private Font m_StartFont;//開始時のテキスト

    private void Awake()
    {
        main = this;
        m_Anim=GetComponent<Animator>();
    }

    public void CountOne()
    {
        m_CountText.text="1";
    }

    public void CountTwo()
    {
        m_CountText.text = "2";
    }

    public void CountThree()
    {
        m_CountText.text = "3";
        // Restoring the default font here stops a new countdown from keeping the start font used
        // by the previous start message.
        ChangeDefaultFont();
    }

    public void ChangeDefaultFont()
    {
        m_CountText.font = m_DefaultFont;

    }

    /// <summary>
    /// The start message, its font, both sounds and the action log entry are all set together in
    /// one step.
    /// </summary>
    public void ChangeStartFont()
    {
        m_CountText.text = "救出開始!!";
        m_CountText.font = m_StartFont;
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("7Rescure_RescureStart");
        SingletonMonoBehaviour<SoundVoiceManager>.Instance.PlaySe("47");
        SingletonMonoBehaviour<ActionLogCore>.Instance.LatestAction("FrickRescureStart");
    }

    public void StartEffect(UnityAction _action)
    {
        m_StartAction = _action;
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("48Rescure_CountDown");
        m_Anim.SetBool("IsPlay", true);
    }

    public void StartEffectEnd()
    {


        if (m_StartAction != null)
        {
            m_StartAction();
        }
        m_Anim.SetBool("IsPlay", false);
        // Cleared after use, so a second StartEffectEnd with no new StartEffect runs nothing.
        m_StartAction = null;
    }
}
