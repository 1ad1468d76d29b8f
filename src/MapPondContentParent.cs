/*
 * Owns the pond entries in the map's list and reorders them. CreateContent instantiates one entry
 * per pond under this transform. Each sort method orders m_ContentsList by a key, then rebuilds
 * the sibling order with unlocked entries first and locked ones after, each group keeping the
 * sorted order. Depth sorting alternates between ascending and descending on each call, while the
 * ID and prefecture sorts reset it so the next depth sort is ascending.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MapPondContentParent : MonoBehaviour
{
    [SerializeField]
    GameObject m_MapPondContent;

    List<MapPondContents> m_ContentsList = new List<MapPondContents>();

    /// <summary>
    /// True when the next SortPondAmount call should sort in descending order.
    /// </summary>
    bool m_IsPondAmountReverse = false;

    public static MapPondContentParent main;

    void Awake()
    {
        main = this;
    }

    /// <summary>
    /// コンテンツの生成
    /// </summary>
    public void CreateContent(PondData _pd, bool _isUnlock)
    {
        GameObject g = Instantiate(m_MapPondContent, Vector3.zero, Quaternion.identity);
        // SetParent keeps the world position by default, which can change the local scale, so the
        // scale is reset to one afterward.
        g.transform.SetParent(this.transform);
        g.transform.localScale = Vector3.one;

        MapPondContents p = g.GetComponent<MapPondContents>();
        p.SetInfomation(_pd, _isUnlock);

        m_ContentsList.Add(p);
    }

    /// <summary>
    /// コンテンツの順番を変更する
    /// </summary>
    /// <param name="glist"></param>
    void ChangeTransform(List<GameObject> glist)
    {
        for (int i = 0; i < glist.Count; i++)
        {
            // The sibling index sets layout order, so the entry at index 0 appears first.
            glist[i].transform.SetSiblingIndex(i);
        }
    }

    /// <summary>
    /// コンテンツのアクティブステータスをリセット
    /// </summary>
    public void ResetActiveTab()
    {
        for (int i = 0; i < m_ContentsList.Count; i++)
        {
            m_ContentsList[i].ResetActiveState();
        }
    }

    /// <summary>
    /// コンテンツの情報を更新する
    /// </summary>
    public void UpdateInfomations()
    {
        if (m_ContentsList.Count < 1) { return; }

        for (int i = 0; i < m_ContentsList.Count;i++)
        {
            m_ContentsList[i].UpdateInfomation();
        }
    }

    /// <summary>
    /// ID順に並べる
    /// </summary>
    public void SortID()
    {
        SoundManager.Instance.PlaySe(SoundManager.SeType.General.Sentaku);
        m_IsPondAmountReverse = false;
        // pondID is a string that is parsed on every comparison; a non-numeric ID throws.
        m_ContentsList.Sort((MapPondContents a, MapPondContents b) => int.Parse(a.GetPondData().pondID) - int.Parse(b.GetPondData().pondID));

        List<GameObject> GList = new List<GameObject>();

        // Two passes put unlocked entries before locked ones while keeping the ID order inside
        // each group.
        for (int i = 0; i < m_ContentsList.Count; i++)
        {
            if (m_ContentsList[i].m_InUnlock)
            {
                GList.Add(m_ContentsList[i].gameObject);
            }
        }

        for (int i = 0; i < m_ContentsList.Count; i++)
        {
            if (!m_ContentsList[i].m_InUnlock)
            {
                GList.Add(m_ContentsList[i].gameObject);
            }
        }



        //順番を変更する
        ChangeTransform(GList);
    }

    /// <summary>
    /// 水量でソートする
    /// </summary>
    public void SortPondAmount()
    {
        SoundManager.Instance.PlaySe(SoundManager.SeType.General.Sentaku);
        if (!m_IsPondAmountReverse)
        {
            m_ContentsList.Sort((MapPondContents a, MapPondContents b) =>
            {
                // Depth is floored before comparing, so depths 3.2 and 3.7 tie at 3 and the lower
                // pondID goes first. The else branch swaps a and b, reversing both the depth order
                // and the tie-break.
                int d = Mathf.FloorToInt(a.GetPondData().depth) - Mathf.FloorToInt(b.GetPondData().depth);

                if(d != 0) { return d; }
                return int.Parse(a.GetPondData().pondID) - int.Parse(b.GetPondData().pondID);
            });
        }
        else
        {
            m_ContentsList.Sort((MapPondContents a, MapPondContents b) =>
            {
                int d = Mathf.FloorToInt(b.GetPondData().depth) - Mathf.FloorToInt(a.GetPondData().depth);

                if (d != 0) { return d; }
                return int.Parse(b.GetPondData().pondID) - int.Parse(a.GetPondData().pondID);
            });
        }

        // Flipped after sorting, so successive calls go ascending, descending, ascending.
        m_IsPondAmountReverse = !m_IsPondAmountReverse;


        List<GameObject> GList = new List<GameObject>();

        for (int i = 0; i < m_ContentsList.Count; i++)
        {
            Debug.Log(m_ContentsList[i].GetPondData().pondID);
            if (m_ContentsList[i].m_InUnlock)
            {
                GList.Add(m_ContentsList[i].gameObject);
            }
        }

        for (int i = 0; i < m_ContentsList.Count; i++)
        {
            Debug.Log(m_ContentsList[i].GetPondData().pondID);
            if (!m_ContentsList[i].m_InUnlock)
            {
                GList.Add(m_ContentsList[i].gameObject);
            }
        }

        //順番を変更する
        ChangeTransform(GList);
    }

    /// <summary>
    /// 都道府県ID順で並べる
    /// </summary>
    public void SortPrefecture()
    {
        SoundManager.Instance.PlaySe(SoundManager.SeType.General.Sentaku);
        m_IsPondAmountReverse = false;
        // List.Sort is unstable, so entries that share a prefecture may come out in any order
        // among themselves.
        m_ContentsList.Sort((MapPondContents a, MapPondContents b) => (int)a.GetPondData().prefecture - (int)b.GetPondData().prefecture);

        List<GameObject> GList = new List<GameObject>();

        for (int i = 0; i < m_ContentsList.Count; i++)
        {
            Debug.Log(m_ContentsList[i].GetPondData().pondID);

            if (m_ContentsList[i].m_InUnlock)
            {
                GList.Add(m_ContentsList[i].gameObject);
            }
        }

        for (int i = 0; i < m_ContentsList.Count; i++)
        {
            Debug.Log(m_ContentsList[i].GetPondData().pondID);
            if (!m_ContentsList[i].m_InUnlock)
            {
                GList.Add(m_ContentsList[i].gameObject);
            }
        }



        //順番を変更する
        ChangeTransform(GList);
    }
}
