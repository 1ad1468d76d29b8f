/*
 * Grants a fixed 300 fish points when GetReward is called, plays the item-get sound and shows the
 * item effect with the fish-point item's sprite from ItemCore.
 */
using UnityEngine;

public class TreasureReward : MonoBehaviour
{

    public void GetReward()
    {

        SingletonMonoBehaviour<PlayerCore>.Instance.AddFishPoint(300);

        //サウンドを鳴らす
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("41Gacha_ItemGet1");

        //アイテム演出を再生
        ItemEffect.main.PlayAnimation(
            SingletonMonoBehaviour<ItemCore>.Instance.GetItemInfo(
                ItemCore.ItemType.FishPoint
                , 0
                , CaptureItem.CaptureType.Tap).itemSprite
            , "300フィッシュポイント"
            , "報酬獲得!");
    }
}
