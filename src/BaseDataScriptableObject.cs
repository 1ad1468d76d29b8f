/*
 * Keeps the subclass's data list in m_datas; GetData calls Init before every read, so each read
 * rebuilds or refreshes that list first.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class BaseDataScriptableObject<T> : ScriptableObject
where T : BaseData
{
    protected List<T> m_datas;

    public abstract void Init();

    public virtual List<T> GetData()
    {
        Init();
        return m_datas;
    }
}
