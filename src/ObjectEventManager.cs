/*
 * Handles taps for the pond's objects. On each left-mouse press it raycasts at the cursor's world
 * position and fires the tap event on the collider it hits. At Start it initialises every
 * configured event, and Create builds an object through the first event whose type matches.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class ObjectEventManager : MonoBehaviour
{
    public static ObjectEventManager Instance;

    //タッチされたら反応する
    [SerializeField]
    List<PondObjectEvent> m_event;

    /// <summary>
    /// シングルトン
    /// </summary>
    private void Singleton()
    {
        // The first manager to wake up becomes Instance; any later one destroys its whole
        // GameObject.
        if(Instance == null)
        {
            Instance = this;
        }
        else
        {
            Debug.LogWarning(gameObject.name + ":" + name + ": 複数あるため削除しました");
            Destroy(gameObject);
        }

        

    }

    private void Awake()
    {
        Singleton();
    }

    // Start is called before the first frame update
    void Start()
    {
        // A null or empty event list simply means nothing is initialised.
        if(m_event == null)
        {
            return;
        }

        if(m_event.Count == 0)
        {
            return;
        }

        foreach(var a in m_event)
        {
            a.Init();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetMouseButtonDown(0))
        {
            TouchAction();
        }

    }

    void TouchAction()
    {
        Vector2 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        // A zero-direction 2D raycast returns the collider that contains the point itself.
        RaycastHit2D hit = Physics2D.Raycast(mousePos, Vector2.zero);

        

        //何かのオブジェクトに当たった
        if(hit)
        {
            

            // The hit collider is expected to carry an ITapEvent component.
            hit.collider.GetComponent<ITapEvent>().Event();
        }
    }

    //ポジション付きにオブジェクトを作成
    public GameObject Create(EventObjectType _type,Vector3 _pos)
    {
        // Only the first event of the requested type is used; the type must have a matching entry
        // in m_event.
        var a = m_event.Where(ev => ev.GetObjectType() == _type).FirstOrDefault();
       return a.Create(_pos);

    }

    public void Log()
    {
        Debug.Log("Action");
    }

}
