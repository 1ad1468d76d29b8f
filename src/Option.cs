/*
 * Settings window that loads the saved BGM, SE, voice and push values into its controls at Start.
 * Through its handlers it saves each change to PlayerCore and applies volume changes to the sound
 * managers. SwitchWindow opens and closes the window by toggling the animator's IsActive flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class Option : MonoBehaviour 
{
    [SerializeField]
    Slider m_BGM;
    [SerializeField]
    Slider m_SE;
    [SerializeField]
    Slider m_Voice;
    [SerializeField]
    Toggle m_Push;

    Animator m_Anim;

    bool m_IsOpen = false;

    void Awake()
    {
        m_Anim = GetComponent<Animator>();
    }

    /// <summary>
    /// ウィンドウを開閉する
    /// </summary>
    public void SwitchWindow()
    {
        m_IsOpen = !m_IsOpen;
        m_Anim.SetBool("IsActive", m_IsOpen);
    }

    void Start()
    {
        // Unity's Slider and Toggle fire onValueChanged when a value set from code differs from
        // the current one. If the handlers below are wired to these controls, loading the values
        // here also writes them back and applies the volumes.
        m_BGM.value = SingletonMonoBehaviour<PlayerCore>.Instance.GetBGMValue();
        Debug.Log("BGM" + SingletonMonoBehaviour<PlayerCore>.Instance.GetBGMValue());
        m_SE.value = SingletonMonoBehaviour<PlayerCore>.Instance.GetSEValue();
        Debug.Log("SE" + SingletonMonoBehaviour<PlayerCore>.Instance.GetSEValue());
        m_Voice.value = SingletonMonoBehaviour<PlayerCore>.Instance.GetVoiceValue();
        Debug.Log("VOICE" + SingletonMonoBehaviour<PlayerCore>.Instance.GetVoiceValue());
        m_Push.isOn = SingletonMonoBehaviour<PlayerCore>.Instance.GetPushValue();
        Debug.Log("Push" + SingletonMonoBehaviour<PlayerCore>.Instance.GetPushValue());
    }

    /// <summary>
    /// BGMのスライダー
    /// </summary>
    /// <param name="_value"></param>
    public void BGMSlider(float _value)
    {
        SingletonMonoBehaviour<PlayerCore>.Instance.SetBGMValue(_value);
        SoundManager.Instance.volume.bgm = _value;
    }

    /// <summary>
    /// SEのスライダー
    /// </summary>
    /// <param name="_value"></param>
    public void SESlider(float _value)
    {
        SingletonMonoBehaviour<PlayerCore>.Instance.SetSEValue(_value);
        SoundManager.Instance.volume.se = _value;
    }

    /// <summary>
    /// Voiceのスライダー
    /// </summary>
    /// <param name="_value"></param>
    public void VoiceSlider(float _value)
    {
        SingletonMonoBehaviour<PlayerCore>.Instance.SetVoiceValue(_value);
        // Voice volume goes to SoundVoiceManager's se channel rather than to SoundManager.
        SoundVoiceManager.Instance.volume.se = _value;
    }

    /// <summary>
    /// プッシュ通知のトグル
    /// </summary>
    /// <param name="_value"></param>
    public void PushToggle(bool _value)
    {
        SingletonMonoBehaviour<PlayerCore>.Instance.SetPushValue(_value);
    }
}
