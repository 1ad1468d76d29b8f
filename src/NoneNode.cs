/*
 * Asks, through a system window, whether to open the shop when no item exists, and changes to the
 * shop scene on confirm.
 */
using UnityEngine;

public class NoneNode : MonoBehaviour
{
    public void ItemNone()
    {
        SingletonMonoBehaviour<UiCore>.Instance.SystemWindow("アイテムがありません。\nショップへ買いに行きますか？",
                                                             this.TransitionShop, null);
    }


    //ショップ画面へ移行
    void TransitionShop()
    {
        SceneCore.Instance.PowerChangeScene(SceneCore.SceneType.Shop);
    }

}
