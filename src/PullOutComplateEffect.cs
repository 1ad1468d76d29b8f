using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Completion banner ("水抜き完了!!", "救出終了"): ComplateEffectStart sets the text and starts the
/// animation, whose last event calls ComplateEffectEnd.
/// </summary>
public class PullOutComplateEffect : MonoBehaviour
{
    public static PullOutComplateEffect main;

    private Animator m_Anim;
    [SerializeField] private Text m_ComplateText;//完了時のテキスト

    private void Awake()
    {
        main = this;
        m_Anim = GetComponent<Animator>();
    }

    /// <summary>
    /// 完了エフェクトを再生
    /// </summary>
    /// <param name="_text">表示するテキスト</param>
    public void ComplateEffectStart(string _text)
    {
        m_ComplateText.text = _text;
        m_Anim.SetBool("IsPlay", true);
    }

    /// <summary>
    /// アニメ終了
    /// </summary>
    public void ComplateEffectEnd()
    {
        m_Anim.SetBool("IsPlay", false);
    }
}
