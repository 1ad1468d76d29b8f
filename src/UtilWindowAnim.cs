using UnityEngine;
/// <summary>
/// アニメーション制御
/// </summary>
public class UtilWindowAnim : MonoBehaviour
{
    Animator m_Anim;        //　アニメーター

    // Use this for initialization
    void Awake()
    {
        // Needs an Animator on the same GameObject; without one the open and close calls fail.
        m_Anim = GetComponent<Animator>();
    }

    /// <summary>
    /// 開く処理
    /// </summary>
    public void OpenWindow()
    {
        SoundManager.Instance.PlaySe("30General_Kettei");
        // The Animator controller must define a bool parameter named IsOpen.
        m_Anim.SetBool("IsOpen",true);
    }

    /// <summary>
    /// 閉じる
    /// </summary>
    public void CloseWindow()
    {
        m_Anim.SetBool("IsOpen", false);
    }
}
