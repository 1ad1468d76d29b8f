/*
 * Tutorial pop-up whose button methods hand out starter items and advance its animator with the
 * IsNext trigger. GetPump and GetRescue first delete saved entries holding item 0 of their type,
 * then add three of that item. TutorialBonus adds ten diamonds, and each of the three plays the
 * item-get effect and sound. TutorialBackTitle switches to the Start scene.
 */
using UnityEngine;

public class TutorialPopUp : MonoBehaviour
{
    private Animator m_Anim;

    private void Awake()
    {
        m_Anim = GetComponent<Animator>();
    }

    public void Next()
    {
        m_Anim.SetTrigger("IsNext");
    }

    /// <summary>
    /// 小型ポンプを3つ追加する
    /// </summary>
    public void GetPump()
    {
        // Scans save tags PULLOUT0 to PULLOUT99; tags past 99 are never checked, and tags with no
        // stored entry are skipped.
        for (int _tag = 0; _tag < 100; _tag++)
        {
            string saveTag = "PULLOUT" + _tag;

            if (!ES2.Exists("SData?tag=" + saveTag + "&encrypt=true&encryptiontype=obfuscate&password=IKMZ"))
                continue;

            Debug.Log(SingletonMonoBehaviour<ItemCore>.Instance.GetPullOutItem(saveTag).name);

            // Compares each saved item's name with pull-out item 0's itemName; matching entries
            // are deleted by tag before the new ones are added.
            if (SingletonMonoBehaviour<ItemCore>.Instance.GetPullOutItem(saveTag).name == SingletonMonoBehaviour<ItemCore>.Instance.GetItemInfo(ItemCore.ItemType.PullOut,
                0, CaptureItem.CaptureType.Tap).itemName)
            {
                Debug.Log("小型ポンプを削除しました");

                SingletonMonoBehaviour<ItemCore>.Instance.DeleateItem(saveTag);

            }
        }

        // Adds three of pull-out item 0, with Tap passed as the CaptureType.
        SingletonMonoBehaviour<ItemCore>.Instance.AddItem(ItemCore.ItemType.PullOut, 0, 3, CaptureItem.CaptureType.Tap);
        // Used only for its sprite in the effect; the effect's texts are fixed.
        ItemCore.ItemInfo tutorialItem = SingletonMonoBehaviour<ItemCore>.Instance.GetItemInfo(ItemCore.ItemType.PullOut, 0, CaptureItem.CaptureType.Tap);
        ItemEffect.main.PlayAnimation(tutorialItem.itemSprite, "小型ポンプ", "アイテム獲得");
        // アイテム獲得効果音再生
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("37General_ItemGet");

        // Advances the pop-up's animator once the item has been granted.
        m_Anim.SetTrigger("IsNext");
    }

    /// <summary>
    /// タモ網を3つ追加する
    /// </summary>
    public void GetRescue()
    {
        // Same scan as GetPump over CAPTURE0 to CAPTURE99, compared against Tap-type capture item
        // 0.
        for (int _tag = 0; _tag < 100; _tag++)
        {
            string saveTag = "CAPTURE" + _tag;

            if (!ES2.Exists("SData?tag=" + saveTag + "&encrypt=true&encryptiontype=obfuscate&password=IKMZ"))
                continue;

            Debug.Log(SingletonMonoBehaviour<ItemCore>.Instance.GetCaptureItem(saveTag).name);

            if (SingletonMonoBehaviour<ItemCore>.Instance.GetCaptureItem(saveTag).name == SingletonMonoBehaviour<ItemCore>.Instance.GetItemInfo(ItemCore.ItemType.Capture,
                0, CaptureItem.CaptureType.Tap).itemName)
            {
                Debug.Log("タモ網を削除しました");

                SingletonMonoBehaviour<ItemCore>.Instance.DeleateItem(saveTag);

            }
        }

        // Adds three of Tap-type capture item 0.
        SingletonMonoBehaviour<ItemCore>.Instance.AddItem(ItemCore.ItemType.Capture, 0, 3, CaptureItem.CaptureType.Tap);

        ItemCore.ItemInfo tutorialItem = SingletonMonoBehaviour<ItemCore>.Instance.GetItemInfo(ItemCore.ItemType.Capture, 0, CaptureItem.CaptureType.Tap);
        ItemEffect.main.PlayAnimation(tutorialItem.itemSprite, "タモ網", "アイテム獲得");
        // アイテム獲得効果音再生
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("37General_ItemGet");

        m_Anim.SetTrigger("IsNext");
    }

    /// <summary>
    /// ダイヤを10個追加する
    /// </summary>
    public void TutorialBonus()
    {
        // Unlike the two methods above, nothing is deleted first, so each call requests another
        // ten diamonds.
        SingletonMonoBehaviour<ItemCore>.Instance.AddItem(ItemCore.ItemType.Diamond, 0, 10, CaptureItem.CaptureType.Tap);

        ItemCore.ItemInfo tutorialItem = SingletonMonoBehaviour<ItemCore>.Instance.GetItemInfo(ItemCore.ItemType.Diamond, 0, CaptureItem.CaptureType.Tap);
        ItemEffect.main.PlayAnimation(tutorialItem.itemSprite, "ダイヤ", "アイテム獲得");
        // アイテム獲得効果音再生
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("37General_ItemGet");

        m_Anim.SetTrigger("IsNext");
    }

    /// <summary>
    /// タイトルへ戻る
    /// </summary>
    public void TutorialBackTitle()
    {
        // Changes scene through SceneCore.PowerChangeScene, the same call StartSetting uses for
        // AssetLoad.
        SingletonMonoBehaviour<SceneCore>.Instance.PowerChangeScene(SceneCore.SceneType.Start);
    }
}
