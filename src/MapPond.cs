/*
 * Shows the picked pond's name and image and starts play for it, either by jumping straight into
 * the game or by loading the pond's scene, and toggles the map pin.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using UnityEngine.UI;

public class MapPond : MonoBehaviour
{
    [SerializeField]
    GameObject m_MapPinObject;
    [SerializeField]
    Text m_PondName;
    [SerializeField]
    Image m_PondImage;

    [HideInInspector]
    public int m_PondNumber = 0;

    bool m_IsAlive = false;

    /// <summary>
    /// ゲームシーンに移行
    /// </summary>
    public void ChangeScene()
    {
        // MapPondContents.MoveLocation sets m_DirectFrickGame to true for ponds whose water is
        // full; those start the game directly, while others load the scene for m_PondNumber.
        if (SingletonMonoBehaviour<PondCore>.Instance.m_DirectFrickGame)
        {
            SingletonMonoBehaviour<PondCore>.Instance.StartFrickGame();
        }
        else
        {
            SingletonMonoBehaviour<PondCore>.Instance.LoadSceneChange(m_PondNumber);
        }

        SingletonMonoBehaviour<SoundVoiceManager>.Instance.PlaySe("49");
    }

    /// <summary>
    /// 池の情報をセットする
    /// </summary>
    public void SetPondInfomation()
    {
        // Reads m_PickPondData, which MapPondContents.MoveLocation sets when an unlocked pond is
        // chosen.
        m_PondName.text = SingletonMonoBehaviour<PondCore>.Instance.m_PickPondData.name;
        m_PondImage.sprite = SingletonMonoBehaviour<PondCore>.Instance.m_PickPondData.pondSprite;
    }

    /// <summary>
    /// マップピンのスイッチ
    /// </summary>
    /// <param name="_b"></param>
    public void SwitchMapPin(bool _b)
    {
        // The sound plays only when the pin goes from hidden to shown, not when it is shown again
        // while already visible.
        if(!m_IsAlive && _b)
        {
            SoundManager.Instance.PlaySe(SoundManager.SeType.Mao.MapPin);
        }

        m_IsAlive = _b;
        m_MapPinObject.SetActive(_b);
    }
}
