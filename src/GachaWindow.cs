using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// ガチャウィンドウ
/// </summary>
public class GachaWindow : MonoBehaviour
{
    /// <summary>
    /// シングルトン化
    /// </summary>
    public static GachaWindow main;

    /// <summary>
    /// 商品画像
    /// </summary>
    [SerializeField]
    private Image m_ItemImage;

    /// <summary>
    /// 商品名
    /// </summary>
    [SerializeField]
    private Text m_ItemNameText;

    /// <summary>
    /// 商品解説
    /// </summary>
    [SerializeField]
    private Text m_ItemDiscriptionText;

    /// <summary>
    /// 商品ウィンドウアニメーション
    /// </summary>
    [SerializeField]
    private Animator m_WindowAnim;

    /// <summary>
    /// ガチャ画像の下地
    /// </summary>
    [SerializeField]
    private Image m_GachaUnder;

    /// <summary>
    /// ガチャ下地の画像
    /// </summary>
    [SerializeField]
    private List<Sprite> m_GachaSprite;

    // Use this for initialization
    void Awake ()
    {
        main = this;
    }

    /// <summary>
    /// 商品ウィンドウの内容を変更
    /// </summary>
    /// <param name="_sp"></param>
    /// <param name="_rare"></param>
    /// <param name="_name"></param>
    /// <param name="_discription"></param>
    public void SetItem(Sprite _sp,GachaManager.GachaRare _rare,string _name,string _discription)
    {
        // m_GachaSprite needs one entry for each GachaRare value, in enum order, because the enum
        // value is used as the index.
        m_GachaUnder.sprite = m_GachaSprite[(int)_rare];

        m_ItemImage.sprite = _sp;
        m_ItemNameText.text = _name;
        m_ItemDiscriptionText.text = _discription;
   }

    /// <summary>
    /// 次の挙動へ
    /// </summary>
    public void NextActionWindow()
    {
        // Closing fires the same "IsNext" trigger, so which step follows depends on the animator's
        // current state.
        m_WindowAnim.SetTrigger("IsNext");
    }

    /// <summary>
    /// 画像表示ＳＥ
    /// </summary>
    public void PlayGetSE()
    {
        SingletonMonoBehaviour<SoundVoiceManager>.Instance.PlaySe("67");
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("41Gacha_ItemGet1");
    }

    /// <summary>
    /// ウィンドウを閉じる
    /// </summary>
    public void CloseWindow()
    {
        m_WindowAnim.SetTrigger("IsNext");

        // PlayNext is called before EndGacha.
        GachaManager.main.PlayNext();
        GachaManager.main.EndGacha();
    }
}
