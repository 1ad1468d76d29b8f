/*
 * Runs NCMB data-store queries one at a time from a queue. AddGetData appends a request and starts
 * GetNCMBList when no queued query is in flight. On success, the results go into m_ncmbObj, the
 * request's action runs, the request is removed and the next one starts. On failure, a window
 * returns to the title screen and the request moves to the back of the queue, and the chain stops
 * until the next AddGetData. A public overload runs a single query outside the queue.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections.Generic;

using NCMB;

public class NCMBCore : SingletonMonoBehaviour<NCMBCore>
{
    /// <summary>
    /// One queued request: class name, field for ascending order, result limit, and the callback
    /// run once the results are stored.
    /// </summary>
    [System.Serializable]
    public struct NCMBClassFetchData
    {
        public string serchClass;
        public string orderFirld;
        public int fetchLimit;
        public UnityAction playAction;

        public NCMBClassFetchData(string _serch,string _order,int _limit, UnityAction _action)
        {
            serchClass = _serch;
            orderFirld = _order;
            fetchLimit = _limit;
            playAction = _action;
        }

    }
    public struct NCMBFetchData
    {
        public string ncmbClass;
        public string ncmbOrder;
        public int ncmbFetchLimit;
        public string ncmbTarget;
        public string ncmbCaptureCountPass;
        public string ncmbCaptureLimit;
        public string ncmbIncentive;
        public string ncmbIncentiveTypeNumber;
        public string ncmbIncentiveCount;


        public NCMBFetchData(string _class, string _order, int _fetchLimit, string _target, string _capturePass, string _capturelimit, string _incentive, string _incentiveTypeNum, string _incentiveCount)
        {
            ncmbClass = _class;
            ncmbOrder = _order;
            ncmbFetchLimit = _fetchLimit;
            ncmbTarget = _target;
            ncmbCaptureCountPass = _capturePass;
            ncmbCaptureLimit = _capturelimit;
            ncmbIncentive = _incentive;
            ncmbIncentiveTypeNumber = _incentiveTypeNum;
            ncmbIncentiveCount = _incentiveCount;
        }
    }

    /// <summary>
    /// m_IsNCMBFetched is true after a successful query until another starts. m_IsPlayFetched is
    /// true while a queued query is in flight.
    /// </summary>
    public bool m_IsNCMBFetched;
    public bool m_IsPlayFetched;
    /// <summary>
    /// Replaced wholesale by each successful result list, which callbacks read.
    /// </summary>
    public List<NCMBObject> m_ncmbObj = new List<NCMBObject>();
    public List<NCMBClassFetchData> m_NFCList = new List<NCMBClassFetchData>();

    protected override void Init()
    {
        m_IsNCMBFetched = false;
        m_IsPlayFetched = false;
    }

    
    public void AddGetData(string _serchClass, string _order, int _limit, UnityAction _action)
    {
        m_NFCList.Add(new NCMBClassFetchData(_serchClass, _order, _limit, _action));
        // When a query is already running, the new request waits; the completion handler starts it
        // once earlier entries finish.
        if (!m_IsPlayFetched)
        {
            GetNCMBList();
        }
    }
    void DestroyNCFData()
    {
        if( m_NFCList.Count > 0)
        {
            m_NFCList.RemoveAt(0);
        }
    }
    /// <summary>
    /// Moves the head request to the tail instead of dropping it.
    /// </summary>
    void ChangeNFCData()
    {
        NCMBClassFetchData _change = m_NFCList[0];
        m_NFCList.RemoveAt(0);
        m_NFCList.Add(_change);
    }


    void GetNCMBList() //オブジェクトのデータを全て取得し、そのクラスのNCMBObjectListに入れてくれる。
    {
        m_IsNCMBFetched = false;
        m_IsPlayFetched = true;
        m_ncmbObj.Clear();
        // The queued query always serves m_NFCList[0]. The head stays in place until its callback
        // finishes, so the handlers can refer to index 0.
        NCMBQuery<NCMBObject> query = new NCMBQuery<NCMBObject>(m_NFCList[0].serchClass);
        query.OrderByAscending(m_NFCList[0].orderFirld);
        query.Limit = m_NFCList[0].fetchLimit;
        query.FindAsync((List<NCMBObject> objList, NCMBException e) =>
        {
            if (e != null)
            {
                //取得失敗
                Debug.Log("取得失敗");
                SingletonMonoBehaviour<UiCore>.Instance.SystemWindow("データが取得できませんでした。\nタイトルへ戻ります", SingletonMonoBehaviour<SceneCore>.Instance.BackTitle);
                m_IsPlayFetched = false;
                // The flag is cleared and the head rotated, so the next AddGetData restarts the
                // queue with the following entry.
                ChangeNFCData();
            }
            else
            {
                //取得成功
                Debug.Log("取得成功");
                m_ncmbObj = objList;
                
                // Invoked before DestroyNCFData, while index 0 is still this request and m_ncmbObj
                // already holds its results.
                m_NFCList[0].playAction.Invoke();
                DestroyNCFData();
                m_IsNCMBFetched = true;
                m_IsPlayFetched = false;
                // Continues the chain with the next queued request, if any.
                if (m_NFCList.Count > 0)
                {
                    GetNCMBList();
                }
             }
         });
    }

    /// <summary>
    /// Does not use the queue or m_IsPlayFetched. On failure it only logs, and m_IsNCMBFetched
    /// stays false.
    /// </summary>
    public void GetNCMBList(string _serchClass, string _order, int _limit) //オブジェクトのデータを全て取得し、そのクラスのNCMBObjectListに入れてくれる。
    {
        m_IsNCMBFetched = false;
        m_ncmbObj.Clear();
        NCMBQuery<NCMBObject> query = new NCMBQuery<NCMBObject>(_serchClass);
        query.OrderByAscending(_order);
        query.Limit = _limit;
        query.FindAsync((List<NCMBObject> objList, NCMBException e) =>
        {
            if (e != null)
            {
                //取得失敗
                Debug.Log("取得失敗");
            }
            else
            {
                //取得成功
                Debug.Log("取得成功");
                m_ncmbObj = objList;
                m_IsNCMBFetched = true;
            }
        });
    }

    /// <summary>
    /// Only logs the identifier it receives.
    /// </summary>
    public void OnAction(string identifier)
    {
        Debug.Log("Got action " + identifier);
    }
}
