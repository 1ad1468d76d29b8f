/*
 * Switches a boost button between display variants: ChangeState shows only the GameObject at the
 * given index in m_BoostType and leaves the button clickable except for index 2.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ItemBoost : MonoBehaviour
{
    [SerializeField] private Button m_BoostButton;
    [SerializeField] private List<GameObject> m_BoostType;

    // In the order of the numbers ChangeState takes, 0, 1 and 2.
    public enum State { Movie, Shop, OverMovie }
    public enum BoostState { NotCost, IAd, IPoint }
    /// <summary>
    /// Both enums map onto the same indices, so Shop and IAd both select entry 1, and OverMovie or
    /// IPoint disable the button.
    /// </summary>
    public void ChangeState(State _state) => ChangeState((int)_state);
    public void ChangeState(BoostState _state) => ChangeState((int)_state);

    public void ChangeState(int _typeNumber)
    {
        m_BoostButton.interactable = true;
        for (int i = 0;i < m_BoostType.Count;i++)
        {
            m_BoostType[i].SetActive(false);
        }

        // The index must be below m_BoostType.Count.
        m_BoostType[_typeNumber].SetActive(true);

        switch (_typeNumber)
        {
            case 0:
                m_BoostButton.interactable = true;
                break;
            case 1:
                m_BoostButton.interactable = true;
                break;
            case 2:
                m_BoostButton.interactable = false;
                break;
        }
    }
}
