/*
 * Fans calls out to every ZibikiChild under this object, gathered in Awake. Init returns them to
 * rest, and UpdateLerp gives them all the same blend value, which ActionZibikiami supplies near
 * the bottom of a pull.
 */
using System.Collections.Generic;
using UnityEngine;

public class ZibikiAnimation : MonoBehaviour
{
    private List<ZibikiChild> m_zChilds = new List<ZibikiChild>();

    private void Awake()
    {
        foreach (Transform child in transform)
        {
            m_zChilds.Add(child.GetComponent<ZibikiChild>());
        }
    }

    public void Init()
    {
        for (int i=0;i < m_zChilds.Count; ++i)
        {
            m_zChilds[i].Init();
        }
    }

    public void UpdateLerp(float _lerp)
    {
        for (int i = 0; i < m_zChilds.Count;++i)
        {
            m_zChilds[i].ChangeLerp(_lerp);
        }
    }
}
