/*
 * Pools copies of a prefab that has a RectTransform, and uses each object's activeSelf as its
 * in-use flag. The constructor creates the first batch inactive under a default parent. Order
 * hands out the first inactive object, or a newly created one when none is free, then places,
 * reparents and activates it; Remove deactivates it again. Since only activeSelf marks free
 * objects, any code that deactivates a pooled object returns it to the pool, and the pool grows
 * without a limit.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

/// <summary>
/// オブジェクトプール(Rect)
/// </summary>
public class ObjectPoolRect
{
    /// <summary>生成したいゲームオブジェクト</summary>
    protected GameObject m_Prefab;
    /// <summary>初回の生成数</summary>
    private int m_FirstCreateSize;
    /// <summary>親</summary>
    private RectTransform m_Parent;
    /// <summary>プールされているリスト</summary>
    protected List<GameObject> m_ObjectList;


    /// <summary>
    /// The parent has to be stored before Init runs, because Create reparents each new object to
    /// m_Parent.
    /// </summary>
    public ObjectPoolRect(GameObject _prefab, int _firstCreateSize, RectTransform _parent)
    {
        m_Prefab = _prefab;
        m_FirstCreateSize = _firstCreateSize;
        m_Parent = _parent;

        Init();
    }

    /// <summary>
    /// 初期化
    /// </summary>
    protected void Init()
    {
        m_ObjectList = new List<GameObject>();
        for (int i = 0; i < m_FirstCreateSize; i++)
        {
            Create();
        }
    }

    /// <summary>
    /// Prefabの生成処理
    /// </summary>
    /// <returns></returns>
    protected virtual GameObject Create()
    {
        // The prefab must have a RectTransform, since Create, Order and SetParent all fetch one.
        GameObject prefabObject = GameObject.Instantiate(m_Prefab, Vector3.zero, Quaternion.identity);
        prefabObject.GetComponent<RectTransform>().position = Vector3.zero;

        m_ObjectList.Add(prefabObject);

        // New objects start inactive so that Order treats them as free.
        prefabObject.SetActive(false);

        //ここで親のリストを入れ替えると開放処理も必要となる
        SetParent(prefabObject);

        return prefabObject;
    }

    /// <summary>
    /// 使っていないオブジェクトを取り出して使用状態にする
    /// </summary>
    /// <param name="_position">出現させる位置</param>
    /// <param name="_rotation">出現させる回転</param>
    /// <param name="_parent">親(nullなら初期化時の親)</param> 
    public virtual GameObject Order(Vector3 _position, Quaternion _rotation, RectTransform _parent = null)
    {
        // FirstOrDefault scans in list order, so the oldest free object is reused first. When none
        // is free, Create makes a new one and adds it to the list.
        GameObject firstDeactiveObject = m_ObjectList.FirstOrDefault(obj => obj.activeSelf == false);

        if (firstDeactiveObject == null)
        {
            firstDeactiveObject = Create();
        }

        //もしリストの中から無い場合は新規生成して返し、ある場合は
        // リストから使っていないオブジェクトを返す
        RectTransform transform = firstDeactiveObject.GetComponent<RectTransform>();
        transform.transform.position = _position;
        transform.transform.rotation = _rotation;
        if (_parent == null)
        {
            _parent = m_Parent;
        }

        // SetParent keeps world position and rotation by default, so the values set above survive
        // the reparenting.
        transform.SetParent(_parent);

        firstDeactiveObject.SetActive(true);

        return firstDeactiveObject;
    }

    /// <summary>
    /// 使っていないオブジェクトを取り出して使用状態にする(回転なし)
    /// </summary>
    /// <param name="_position">出現させる位置</param>
    /// <param name="_parent">親(nullなら初期化時の親)</param> 
    public virtual GameObject Order(Vector3 _position, RectTransform _parent = null)
    {
        GameObject firstDeactiveObject = m_ObjectList.FirstOrDefault(obj => obj.activeSelf == false);

        //もしリストの中から無い場合は新規生成して返し、ある場合は
        // リストから使っていないオブジェクトを返す
        if (firstDeactiveObject == null)
        {
            firstDeactiveObject = Create();
        }

        RectTransform transform = firstDeactiveObject.GetComponent<RectTransform>();
        // This overload leaves rotation as it was when the object was created or last used.
        transform.transform.position = _position;
        if (_parent == null)
        {
            _parent = m_Parent;
        }

        transform.SetParent(_parent);

        firstDeactiveObject.SetActive(true);

        return firstDeactiveObject;
    }

    /// <summary>
    /// オブジェクトを使用状態から未使用状態にする
    /// </summary>
    /// <param name="_destroyObject">未使用状態にしたいオブジェクト</param>
    public void Remove(GameObject _destroyObject)
    {
        //引数で受け取ったオブジェクトをlist内から探す
        GameObject destroyObject = m_ObjectList.FirstOrDefault(obj => obj == _destroyObject);

        //指定したオブジェクトがリスト内になかった状態（プーリング外からオブジェクトが渡された状態）
        if (destroyObject == null)
        {
            // The name is logged before Destroy so that the error below can be matched to the
            // object.
            Debug.Log(_destroyObject.name);

            //他の場所から渡されたためにリスト内にないので、リストに加えずdestroy
            GameObject.Destroy(_destroyObject);

            Debug.LogError("指定されたObjectがList内にありません");

        }
        //見つかった場合はそのオブジェクトを未使用状態にして返す
        else
        {
            // Deactivating is all it takes to free the object. Its parent and position stay as
            // they are until the next Order sets them.
            destroyObject.SetActive(false);
        }

    }

    /// <summary>
    /// 子の親を変えるメソッド子がRectTransformコンポーネントを持っている
    /// </summary>
    /// <param name="_child"></param>
    protected void SetParent(GameObject _child)
    {
        _child.GetComponent<RectTransform>().SetParent(m_Parent);
    }

    /// <summary>
    /// ListをFuncに通して、中身を入れ替えるオーバーロード
    /// </summary>
    /// <param name="_selector">GameObject型を返す関数</param>
    public void Select(System.Func<GameObject, GameObject> _selector)
    {
        //selectで全オブジェクトを選んで、関数通して加工してもう一回リストに入れる
        m_ObjectList = m_ObjectList.Select(o => _selector(o)).ToList();
    }

    /// <summary>
    /// リスト内のオブジェクト数を返す
    /// </summary>
    public int Count
    {
        get { return m_ObjectList.Count; }
    }

    /// <summary>
    /// リスト内の使われているオブジェクトの数を返す
    /// </summary>
    public int ActiveCount
    {
        get
        {
            // Scans the whole list on each call, using the same activeSelf flag as Order and
            // Remove.
            return m_ObjectList.Where(o => o.activeSelf == true).ToList().Count;
        }
    }

    public List<GameObject> ObjectList
    {
        // Returns the live list, not a copy, so changes made through it alter the pool directly.
        // Select assigns a new list, so a reference taken earlier stops following the pool.
        get { return m_ObjectList; }
    }
}
