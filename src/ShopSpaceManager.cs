/*
 * Button handlers that ask SceneCore to change to the Shop or Gacha scene.
 */
using UnityEngine;

public class ShopSpaceManager : MonoBehaviour
{
    public void SelectShop()
    {
        SingletonMonoBehaviour<SceneCore>.Instance.ChangeScene(SceneCore.SceneType.Shop);
    }

    public void SelectGacha()
    {
        SingletonMonoBehaviour<SceneCore>.Instance.ChangeScene(SceneCore.SceneType.Gacha);
    }
}
