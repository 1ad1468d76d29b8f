/*
 * Shows a pending user message with its reward and lets the player confirm it. PlayMessage does
 * nothing unless UserMessageCore flags a new message. Otherwise it fills the window from the first
 * entry of m_UpdateInfos, opens it, and wires the confirm button to close the window and claim the
 * reward.
 */
using UnityEngine;
using UnityEngine.UI;

public class UserMessageWindow : MonoBehaviour 
{
    [SerializeField]
    Button m_ConfirmButton;

    UtilWindowAnim m_WindowAnim;

    public static UserMessageWindow main;

    [SerializeField]
    Text m_MessageTitle, m_Message;

    [SerializeField]
    Image m_RewardImage;

    [SerializeField]
    Text m_RewardText;

    [SerializeField]
    Sprite m_DefaultSprite;

    void Awake()
    {
       
        m_WindowAnim = GetComponent<UtilWindowAnim>();
        main = this;
    }

    /// <summary>
    /// メッセージを再生する
    /// </summary>
    public void PlayMessage()
    {
        if (!SingletonMonoBehaviour<UserMessageCore>.Instance.m_NewMessage)
        {
            return; 
        }

        
        UpdateMessageInfo();
        m_WindowAnim.OpenWindow();

        // Clearing the listeners first keeps repeated calls from stacking handlers. Listeners run
        // in the order they were added, so the window closes before GetReward runs.
        m_ConfirmButton.onClick.RemoveAllListeners();
        m_ConfirmButton.onClick.AddListener(CloseMessage);
        m_ConfirmButton.onClick.AddListener(SingletonMonoBehaviour<UserMessageCore>.Instance.GetReward);
        
    }

    /// <summary>
    /// 更新情報をアップデートする
    /// </summary>
    public void UpdateMessageInfo()
    {
        // Only the first update entry is shown, so m_UpdateInfos must hold at least one item.
        m_MessageTitle.text = SingletonMonoBehaviour<UserMessageCore>.Instance.m_UpdateInfos[0].MessageTitle;
        m_Message.text = SingletonMonoBehaviour<UserMessageCore>.Instance.m_UpdateInfos[0].Message;


        //Sprite設定
        switch (SingletonMonoBehaviour<UserMessageCore>.Instance.m_UpdateInfos[0].MessageRewardType)
        {
            case "fishpoint":
                ItemCore.ItemInfo _item = SingletonMonoBehaviour<ItemCore>.Instance.GetItemInfo(1,0);
                m_RewardImage.sprite = _item.itemSprite;
                m_RewardText.text = SingletonMonoBehaviour<UserMessageCore>.Instance.m_UpdateInfos[0].MessageRewardItemCount.ToString();
                break;
            case "diamond":
                ItemCore.ItemInfo _diamond = SingletonMonoBehaviour<ItemCore>.Instance.GetItemInfo(2, 0);
                m_RewardImage.sprite = _diamond.itemSprite;
                m_RewardText.text = SingletonMonoBehaviour<UserMessageCore>.Instance.m_UpdateInfos[0].MessageRewardItemCount.ToString();
                break;
            // Any reward type other than the two recognized strings shows the default sprite with
            // no count.
            default:
                m_RewardImage.sprite = m_DefaultSprite;
                m_RewardText.text = string.Empty;
                break;
        }
    }

    /// <summary>
    /// メッセージを閉じる
    /// </summary>
    public void CloseMessage()
    {
        m_WindowAnim.CloseWindow();
    }
}
