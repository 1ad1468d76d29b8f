/*
 * Builds a list of item slots from the child objects and enables each slot's button only if the
 * player core reports that index as unused. It also hands out a random capture item from a
 * serialized pool through a static reference.
 */
using System.Collections.Generic;
using UnityEngine;

public class ExtraItemBox : MonoBehaviour
{
    public static ExtraItemBox main;

    private List<ExtraItem> m_ItemBox = new List<ExtraItem>();
    [SerializeField] private List<CaptureItem> m_RandomItem = new List<CaptureItem>();

    private void Awake()
    {
        main = this;
    }

    private void Start()
    {
        // Child order fixes the slot index passed to the player core.
        foreach (Transform child in transform)
        {
            m_ItemBox.Add(child.GetComponent<ExtraItem>());
        }

        CheckItemBoxStutas();
    }

    private void CheckItemBoxStutas() 
    { 
        for (int i = 0; i < m_ItemBox.Count; i++)
        {
            if (SingletonMonoBehaviour<PlayerCore>.Instance.GetIsUsedFrickExtraItem(i) == false)
            {
                m_ItemBox[i].SetButtonActive(true, i);
            }
            else
            {
                m_ItemBox[i].SetButtonActive(false, i);
            }
        }
    }

    public CaptureItem RandomGetExtraItem() 
    {
        // Integer Random.Range excludes the upper bound, so every entry is reachable; the list
        // must not be empty.
        int num = Random.Range(0, m_RandomItem.Count);
        return m_RandomItem[num];
    }
}
