/*
 * Holds the rows of the lock window: CreateContent instantiates a prefab row under this transform,
 * and ClearContents empties the list and destroys every child.
 */
using System.Collections.Generic;
using UnityEngine;

public class LockContent : MonoBehaviour {

    [SerializeField]
    private GameObject m_LockContents;

    private List<LockNode> m_NodeList = new List<LockNode>();

    public void ClearContents()
    {
        m_NodeList.Clear();

        foreach (Transform child in transform)
        {
            // Destroy takes effect at the end of the frame, so the old children remain until then.
            Destroy(child.gameObject);
        }
    }

    public void CreateContent(string _info,bool _lock)
    {
        var node = Instantiate(m_LockContents, Vector3.zero, Quaternion.identity) as GameObject;
        node.transform.SetParent(this.transform);
        node.transform.localScale = Vector3.one;
        // Index 0 places each new row first, so rows appear in reverse order of creation.
        node.transform.SetSiblingIndex(0);
        var component = node.GetComponent<LockNode>();
        component.SetLockText(_info,_lock);
        m_NodeList.Add(component);
    }
}
