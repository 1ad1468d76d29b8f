/*
 * Broadcasts a net form to every ToamiChild under this object. The children are gathered and set
 * to Open in Awake. ActionToami later switches them between Open, Close and Idle during a cast.
 */
using System.Collections.Generic;
using UnityEngine;

public class ToamiAnimation : MonoBehaviour
{
    private List<ToamiChild> m_child = new List<ToamiChild>();

    private void Awake()
    {
        Init();
        ChangeForm(ToamiChild.ToamiState.Open);
    }

    private void Init()
    {
        foreach (Transform child in transform)
        {
            m_child.Add(child.GetComponent<ToamiChild>());
        }
    }

    public void ChangeForm(ToamiChild.ToamiState _toamiState)
    {
        foreach (ToamiChild c in m_child)
        {
            c.SwitchAction(_toamiState);
        }
    }
}
