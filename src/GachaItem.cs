/*
 * Forwards its single public call to the linked gacha window's next-step action.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class GachaItem : MonoBehaviour
{
    [SerializeField] private GachaWindow m_GachaWindow;//ウィンドウ

    public void GachaOpenAction()
    {
        m_GachaWindow.NextActionWindow();
    }
}
