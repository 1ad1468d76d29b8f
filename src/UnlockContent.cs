/*
 * Lists unlock conditions as child nodes. CreateContent adds an instance of m_UnlockContents, and
 * ClearContents removes every child and the tracked list.
 */
using System.Collections.Generic;
using UnityEngine;

public class UnlockContent : MonoBehaviour
{
    [SerializeField] GameObject m_UnlockContents;
    private List<UnlockNode> m_NodeList = new List<UnlockNode>();

    public void ClearContents()
    {
        m_NodeList.Clear();
        foreach (Transform n in this.transform)
        {
            // Destroy takes effect at the end of the frame, so the old children still exist until
            // then.
            GameObject.Destroy(n.gameObject);
        }
    }

    public void CreateContent(string _info)
    {
        GameObject go = Instantiate(m_UnlockContents, Vector3.zero, Quaternion.identity);
        go.transform.SetParent(this.transform);
        go.transform.localScale = Vector3.one;
        // Sibling index 0 puts each new node first among the children, so the latest condition
        // comes first.
        go.transform.SetSiblingIndex(0);
        UnlockNode un = go.GetComponent<UnlockNode>();
        un.SetUnlockText(_info);
        m_NodeList.Add(un);
    }
}
