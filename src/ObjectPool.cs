/*
 * Keeps a reusable set of prefab instances under one parent. Init pre-builds m_FirstCreateSize
 * inactive copies. Order hands out the first inactive copy, creating a new one when none is free,
 * and Remove deactivates a copy. activeSelf is the only marker of whether a copy is free or in
 * use, so a pooled object is busy exactly while it is active.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

[System.Serializable]
public class ObjectPool
{
    [SerializeField]
    protected GameObject m_Prefab;

    [SerializeField]
    private int m_FirstCreateSize;

    [SerializeField]
    private Transform m_Parent;

    protected List<GameObject> m_ObjectList;

    /// <summary>
    /// This constructor lets Unity build the pool from serialized fields; Init at least creates the
    /// list, so Order works and fills the pool on demand.
    /// </summary>
    public ObjectPool()
    {
        Init();
    }

    public ObjectPool(GameObject _prefab, int _firstCreateSize , Transform _parent)
    {
        m_Prefab = _prefab;
        m_FirstCreateSize = _firstCreateSize;
        m_Parent = _parent;

        Init();
    }

    public void Init()
    {
        m_ObjectList = new List<GameObject>();

        for (int i = 0; i < m_FirstCreateSize; i++)
        {
            Create();
        }
    }

    protected virtual GameObject Create()
    {
        var ball = GameObject.Instantiate(m_Prefab, Vector3.zero, Quaternion.identity);
        m_ObjectList.Add(ball);
        // New copies are deactivated at once, so they count as free and do not run before being
        // ordered.
        ball.SetActive(false);
        SetParent(ball);
        return ball;
    }

    public virtual GameObject Order(Vector3 _position,Quaternion _rotation,Transform _parent = null)
    {
        // Linear search in list order, so the earliest idle copy is always reused first.
        var ball = m_ObjectList.Where(obj => !obj.activeSelf).FirstOrDefault();
        if(ball == null)
        {
            // The pool grows without limit whenever every copy is in use.
            ball = Create();
        }

        ball.transform.position = _position;
        ball.transform.rotation = _rotation;

        // Without an explicit parent, the copy goes back under the pool's own parent.
        if(_parent == null)
        {
            _parent = m_Parent;
        }

        // The given parent, or the pool's own when none is given.
        ball.transform.parent = _parent;
  

        ball.SetActive(true);
        return ball;
    }

    /// <summary>
    /// Copies from this pool are only deactivated and stay in the list; objects not in the pool are
    /// destroyed outright and an error is logged.
    /// </summary>
    public void Remove(GameObject _destroyObject)
    {
        var ball = m_ObjectList.Where(obj => obj == _destroyObject).FirstOrDefault();
        if (ball == null)
        {
            Debug.Log(_destroyObject.name);
            Object.Destroy(_destroyObject);
            Debug.LogError("指定されたObjectがList内にありません");
            return;
        }
        ball.SetActive(false);
    }

    protected void SetParent(GameObject _child)
    {
        //リストは別フォルダに保存
        _child.transform.parent = m_Parent;
    }

    /// <summary>
    /// Replaces the list with the selector's results, so a selector must return its input to keep
    /// the same members.
    /// </summary>
    public void Select(System.Func<GameObject, GameObject> _selector)
    {
        m_ObjectList = m_ObjectList.Select(o => _selector(o)).ToList();
    }

    public int Count
    {
        get { return m_ObjectList.Count; }
    }

    public int ActiveCount
    {
        get
        {
            var count = m_ObjectList.Where(o =>
            {
                var b = true;
                return o.activeSelf == b;
            }).ToList();

            return count.Count;
        }
    }

    /// <summary>
    /// Exposes the live list; Select swaps in a new list, so a reference held from before no longer
    /// tracks the pool.
    /// </summary>
    public List<GameObject> ObjectList
    {
        get { return m_ObjectList; }
    }


}
