/*
 * Fetches active reward messages from the NCMB MESSAGEINFO class and keeps the unclaimed ones in
 * m_UpdateInfos, with m_NewMessage flagging that at least one is pending. UpdateInfoCore calls
 * FetchMessageInfo after its own update query succeeds. Claiming always takes the front of the
 * list. The reward is granted through PlayerCore, an item effect plays, and an ES2 entry keyed by
 * the message title and number records the claim so later fetches skip that message.
 */
using System.Collections.Generic;
using UnityEngine;
using NCMB;

public class UserMessageCore : SingletonMonoBehaviour<UserMessageCore> {

  [System.Serializable]
  public class MessageInfo {
    public string MessageTitle;
    public string Message;
    public int MessageNumber;
    public string MessageRewardType;
    public int MessageRewardItemCount;

    public MessageInfo(string _title, string _message, int _messageNumber, string _rewardType, int _rewarditem) {
      MessageTitle = _title;
      Message = _message;
      MessageNumber = _messageNumber;
      MessageRewardType = _rewardType;
      MessageRewardItemCount = _rewarditem;
    }

    /// <summary>
    /// 報酬を受け取っているかどうか
    /// </summary>
    /// <returns></returns>
    public bool IsReceived() {
      // Example: title "Event" with number 3 gives the tag GETREWARDEvent3. Only the entry's
      // existence is checked, not its stored value.
      return ES2.Exists("SData?tag=GETREWARD" + MessageTitle + MessageNumber + "&encrypt=true&encryptiontype=obfuscate&password=YOUR_PASSWORD");
    }

    /// <summary>
    /// 報酬を取得する
    /// </summary>
    public void GetReward() {
      // Only the exact strings fishpoint and diamond grant anything: MessageRewardItemCount of
      // that currency, plus an animation using item sprite 0 of that type.
      switch (MessageRewardType) {
        case "fishpoint":
          SingletonMonoBehaviour<PlayerCore>.Instance.AddFishPoint(MessageRewardItemCount);
          ItemEffect.main.PlayAnimation(SingletonMonoBehaviour<ItemCore>.Instance.GetItemInfo(ItemCore.ItemType.FishPoint, 0).itemSprite, "フィッシュポイント", "アイテム獲得");
          break;

        case "diamond":
          SingletonMonoBehaviour<PlayerCore>.Instance.AddDiamond(MessageRewardItemCount);
          ItemEffect.main.PlayAnimation(SingletonMonoBehaviour<ItemCore>.Instance.GetItemInfo(ItemCore.ItemType.Diamond, 0).itemSprite, "ダイヤ", "アイテム獲得");
          break;

        // An unknown reward type grants nothing but still reaches SaveReceived, so the message is
        // marked as claimed.
        default:
          break;
      }

      SaveReceived();
    }
    /// <summary>
    /// 受け取った報酬の記録
    /// </summary>
    public void SaveReceived() {
      ES2.Save(true, "SData?tag=GETREWARD" + MessageTitle + MessageNumber + "&encrypt=true&encryptiontype=obfuscate&password=YOUR_PASSWORD");
    }
  }

  public List<MessageInfo> m_UpdateInfos = new List<MessageInfo>();
  public bool m_NewMessage;

  /// <summary>
  /// 初期化
  /// </summary>
  protected override void Init() {
  }

  /// <summary>
  /// Requires at least one pending message, because an empty list throws
  /// ArgumentOutOfRangeException. Messages are claimed in fetch order, one per call.
  /// </summary>
  public void GetReward() {
    m_UpdateInfos[0].GetReward();
    m_UpdateInfos.RemoveAt(0);
    // m_NewMessage is cleared only here, when the last pending message has been claimed.
    if (m_UpdateInfos.Count <= 0) {
      m_NewMessage = false;
    }
  }

  /// <summary>
  /// ネットワークからメッセージを取得する
  /// </summary>
  public void FetchMessageInfo() {

    //NCMBデータストアからメッセージ情報を取得する
    NCMBQuery<NCMBObject> query = new NCMBQuery<NCMBObject>("MESSAGEINFO");
    query.FindAsync((List<NCMBObject> objList, NCMBException e) => {
      // On failure the list is left unchanged and a window offers a return to the title.
      if (e != null) {
        //取得失敗
        Debug.Log("取得失敗");
        SingletonMonoBehaviour<UiCore>.Instance.SystemWindow("データが取得できませんでした。\nタイトルへ戻ります", SingletonMonoBehaviour<SceneCore>.Instance.BackTitle);
      } else {
        //取得成功
        Debug.Log("取得成功");
        for (int i = 0; i < objList.Count; i++) {
          // Inactive rows are skipped before any of their other columns are converted.
          if (System.Convert.ToBoolean(objList[i]["06_MESSAGEACTIVE"])) {
            MessageInfo info = new MessageInfo(System.Convert.ToString(objList[i]["02_MESSAGETITLE"]),
          System.Convert.ToString(objList[i]["03_MESSAGE"]),
          System.Convert.ToInt32(objList[i]["01_MESSAGENUMBER"]),
          System.Convert.ToString(objList[i]["04_REWARDTYPE"]),
          System.Convert.ToInt32(objList[i]["05_REWARDCOUNT"]));
            // Claimed messages are dropped. Rows are appended without checking the list, so a
            // second fetch before claiming adds the same messages again.
            if (!info.IsReceived()) {
              Debug.Log("新たなメッセージを確認しました");
              m_UpdateInfos.Add(info);
              m_NewMessage = true;
            }
          }
        }
      }
    });
  }
}
