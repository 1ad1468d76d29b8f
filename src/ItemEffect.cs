/*
 * Plays an item pop-up effect with an image, name and title, and spins a decoration while it is
 * shown. Awake registers the instance in the static field main. PlayAnimation fills the texts,
 * sets the animator flag and starts the spin, and StopAnimation clears the flag and plays a sound
 * effect.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemEffect : MonoBehaviour
{
    #region 変数
    [SerializeField] private Image m_ItemImage;
    [SerializeField] private Text m_ItemName;
    [SerializeField] private Text m_ItemTitle;
    [SerializeField] private RectTransform m_SpinObject;

    private bool m_IsEffectSpin;

    /// <summary>
    /// If several instances exist, the last one to run Awake is used.
    /// </summary>
    public static ItemEffect main;

    Animator m_Anim;
    #endregion

    private void Awake()
    {
        main = this;
        
        m_IsEffectSpin = false;

        m_Anim = GetComponent<Animator>();
    }


    void Update()
    {
        Spin();
    }

    private void Spin()
    {
        if (!m_IsEffectSpin)
        {
            return;
        }

        // One degree per frame, so the speed follows the frame rate: at 60 fps this is 60 degrees
        // per second.
        m_SpinObject.Rotate(0f, 0f, 1f);
    }

    #region エフェクトアニメーションの管理
    public void PlayAnimation(Sprite _s, string _name, string _title)
    {
        m_ItemImage.sprite = _s;
        m_ItemName.text = _name;
        m_ItemTitle.text = _title;

        // Starts the spin that Update applies from now on.
        m_Anim.SetBool("IsPlay", true);
        Debug.Log("アニメーション開始");

        m_IsEffectSpin = true;
    }

    public void StopAnimation()
    {
        m_Anim.SetBool("IsPlay", false);
        Debug.Log("アニメーション終了");

        SoundManager.Instance.PlaySe("30General_Kettei");
    }
    #endregion
}
