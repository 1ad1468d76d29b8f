/*
 * Two public calls: one moves the linked gacha window to its next step, the other plays the drop
 * sound effect.
 */
using UnityEngine;
using UnityEngine.UI;

public class GachaEnergy : MonoBehaviour
{
    [SerializeField] private GachaWindow m_GachaWindow;

    public void GachaPopUpWindow()
    {
        m_GachaWindow.NextActionWindow();
    }

    public void DropGachaSe()
    {
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("40Gacha_Drop");
    }
}
