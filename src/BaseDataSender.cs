/*
 * Generic helper that gathers every component of type U under a configured set of parent
 * transforms into m_receivers, so that data of type T can later be handed to them. GetReceivers
 * must run before SendData, because SendData walks m_receivers and that list exists only once
 * GetReceivers has filled it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public abstract  class BaseDataSender<T , U , O> 
   where T : BaseDataScriptableObject<O>
   where U : IReceiver
   where O : BaseData
{
    /// <summary>
    /// データ
    /// </summary>
    private T m_data;

    /// <summary>
    /// 受け取ってもらうObjectの親
    /// </summary>
    [SerializeField]
    private List<Transform> m_receiveParents; 

    /// <summary>
    /// 受け取ってもらうObject
    /// </summary>
    private List<U> m_receivers; 

    /// <summary>
    /// 活動中
    /// </summary>
    private bool m_isActive; 

    /// <summary>
    /// データを配る
    /// </summary>
    public void SendData(T _data)
    {
        foreach(var rcavr in m_receivers)
        {
        }
    }

    /// <summary>
    /// Receiverを取得する
    /// </summary>
    public void GetReceivers()
    {
        // The list is rebuilt from scratch on each call, so receivers that have since been removed
        // from the parents are dropped.
        m_receivers = new List<U>();
        foreach(var tf in m_receiveParents)
        {
            var a = tf.GetComponentsInChildren<U>();
            if(a != null)
            {
                // Union removes duplicates, so a receiver found under two nested parents is kept
                // only once.
                m_receivers = m_receivers.Union(a).ToList();
            }
        }

    }


}
