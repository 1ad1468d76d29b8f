/*
 * A present-box button that, once the player confirms and a Unity Ads video finishes, draws a
 * random extra item, shows it in a capture node and reports the box number to PlayerCore.
 * SetButtonActive must be called first, because it caches the Button and the box number that the
 * later steps rely on. TapPresent opens a confirm dialog whose OK action is OpenExtraBox, and the
 * ad's result callback OpenTreasure decides the outcome.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using TMPro;

public class ExtraItem : MonoBehaviour
{
    Button m_Button = null;
    int m_PresentNumber = 0;   // プレゼント箱の番号

    [SerializeField] CaptureNode m_CaptureNode = null;    // 入手品を表示するプレハブ

    // ボタンのイネーブル設定
    public void SetButtonActive(bool _b, int _num)
    {
        // The Button is looked up only on the first call and then reused.
        if (m_Button == null)
        {
            m_Button = GetComponent<Button>();
        }

        m_Button.interactable = _b;
        m_PresentNumber = _num;
    }
    
    // プレゼントを押したとき
    public void TapPresent()
    {
        if(Advertisement.IsReady())
        {
            SingletonMonoBehaviour<UiCore>.Instance.SystemWindow("動画をみてプレゼント箱を開きますか？\n強い救出道具が出てくるかも!",
                OpenExtraBox, null);
        }
        else
        {
            SingletonMonoBehaviour<UiCore>.Instance.SystemWindow("動画がロードできていません");
        }
    }


    // アドバタイズで報酬をもらう箱
    public void OpenExtraBox()
    {
        // Readiness is checked again here because it can change while the confirm dialog is open;
        // if not ready, nothing happens and no message appears.
        if(Advertisement.IsReady())
        {
            var options = new ShowOptions { resultCallback = OpenTreasure };
            Advertisement.Show(options);
        }
    }

    // アイテム取得
    void ActiveRandomItem()
    {
        m_Button.interactable = false;  //プレゼント箱をとったら埋まるように
        CaptureItem captureitem = ExtraItemBox.main.RandomGetExtraItem();
        m_CaptureNode.SetCaptureNode("EXTRAITEM", captureitem.captureName, captureitem.capturePower, captureitem.captureDurability, captureitem.captureDurability, captureitem.captureType, captureitem.captureSprite);
        m_CaptureNode.gameObject.SetActive(true);
    }

    // 広告動画を見たあとの処理
    void OpenTreasure(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:    //広告取得成功
                ActiveRandomItem();
                SingletonMonoBehaviour<PlayerCore>.Instance.SetFrickExtraItem(m_PresentNumber); //再度プレゼントが出てこないようにする
                SingletonMonoBehaviour<UiCore>.Instance.SystemWindow("プレゼント箱を開きました!");
                break;
            case ShowResult.Failed:      //広告が見れなかった
                SingletonMonoBehaviour<UiCore>.Instance.SystemWindow("報酬を得られませんでした");
                break;
            // Skipped gets the same no-reward message as Failed, and no item is given.
            case ShowResult.Skipped:    //見るのやめた
                SingletonMonoBehaviour<UiCore>.Instance.SystemWindow("報酬を得られませんでした");
                break;
        }
    }
}
