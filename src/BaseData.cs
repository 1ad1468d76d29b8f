/*
 * Lets a component pull its own typed entry out of a shared list of data objects and hand it to an
 * IReferData<T> component on the same GameObject.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public abstract class BaseData
{

}

public class BaseDataReceiver<T> : MonoBehaviour, IReceiver where T : BaseData
{
	protected T m_data = null;

	public void DataReceive( List<BaseData> _datas )
	{
		m_data = _datas.FirstOrDefault( ( d ) => d is T ) as T;
		if ( m_data == null )
		{
			Debug.LogError( "データの受け渡しができていません: " + name );
			return;
		}

		DataSet();
	}

	public virtual void DataSet()
	{
		GetComponent<IReferData<T>>().ReferData( m_data );
	}
}
