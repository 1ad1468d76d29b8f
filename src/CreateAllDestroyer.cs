/*
 * Keeps one scene-wide list of created objects so they can be destroyed together: Awake registers
 * the single instance, Add records objects, and AllDestroy destroys them and empties the list.
 */
using System.Collections.Generic;
using UnityEngine;

public class CreateAllDestroyer : MonoBehaviour
{
    public static CreateAllDestroyer Instance;
    private List<GameObject> m_createList;
    private void Singleton()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            // A second copy destroys its own game object and leaves the first instance registered.
            Destroy(gameObject);
        }
    }
    private void Awake()
    {
        Singleton();
        m_createList = new List<GameObject>();
    }
    public void Add(GameObject _create)
    {
        if (Instance == null) return;
        m_createList.Add(_create);
    }
    public void AllDestroy()
    {
        if (Instance == null) return;
        // Entries already destroyed elsewhere are passed to Destroy again; the list is cleared
        // only after the loop.
        foreach (var create in m_createList)
        {
            Destroy(create);
        }
        m_createList.Clear();
    }
}
