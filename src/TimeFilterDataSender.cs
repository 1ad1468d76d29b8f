/*
 * Gathers every ITimeFilterDataReceiver under a set of parent transforms and forwards a
 * TimeFilterDataInfo's data to each one; GetReceivers must run before SendData.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class TimeFilterDataSender {

	[SerializeField]
	private List<Transform> m_receiveParents;
	private List<ITimeFilterDataReceiver> m_receivers;
	private bool m_isActive;

	public TimeFilterDataSender(List<Transform> _receiveParent) {
		m_receiveParents = _receiveParent;
	}

	public void SendData(TimeFilterDataInfo _data) {
		foreach(ITimeFilterDataReceiver receiver in m_receivers) {
			receiver.DataReceive(_data.GetData());
		}
	}

	public void GetReceivers() {
		m_receivers = new List<ITimeFilterDataReceiver>();
		foreach(Transform parent in m_receiveParents) {
			var t_components = parent.GetComponentsInChildren<ITimeFilterDataReceiver>();
			if(t_components != null) {
				// Union drops receivers found twice under nested parents; GetComponentsInChildren
				// also searches the parent itself and skips inactive children.
				m_receivers = m_receivers.Union(t_components).ToList();
			}
		}
	}
}
