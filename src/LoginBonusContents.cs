using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ログインボーナスコンテンツ
/// </summary>
public class LoginBonusContents : MonoBehaviour {

    /// <summary>
    /// 報酬の画像
    /// </summary>
    [SerializeField]
    private Image m_RewardImage;

    /// <summary>
    /// 報酬の数
    /// </summary>
    [SerializeField]
    private Text m_RewardCount;

    /// <summary>
    /// 報酬回収済み画像
    /// </summary>
    [SerializeField]
    private Image m_GetImage;

    /// <summary>
    /// 報酬アイテムのセット
    /// </summary>
    /// <param name="_s"></param>
    /// <param name="_count"></param>
    public void SetRewardItem(Sprite _s, int _count)
    {
        m_RewardImage.sprite = _s;
        // A count of 1 or less shows no number, only the image.
        if (_count > 1)
        {
            m_RewardCount.text = _count.ToString();
        }
        else
        {
            m_RewardCount.text = string.Empty;
        }
    }

    /// <summary>
    /// 画像描写
    /// </summary>
    /// <param name="_b"></param>
    public void PlayGetAnimation(bool _b)
    {
        // This only toggles the collected image, with no animation.
        m_GetImage.gameObject.SetActive(_b);
    }

}
