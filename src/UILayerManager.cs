/*
 * Maps each LayerType to its OrderInLayerforUI component across the registered canvases and
 * reorders them. One overload sets an index directly; the other places a target next to a
 * reference layer. Every change ends with all entries refreshing their current index and parent.
 * Init must run before any ChangeOrder call.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// UI階層の管理
/// </summary>
public class UILayerManager {

	private Dictionary<LayerType, OrderInLayerforUI> m_orders;
	private List<GameObject> m_allCanvas;

	/// <summary>
	/// 必要なCanvasを登録
	/// </summary>
	/// <param name="_canvas"></param>
	public UILayerManager(List<GameObject> _canvas) {
		m_allCanvas = _canvas;
	}

	/// <summary>
	/// 登録したCanvasの初期化
	/// </summary>
	public void Init() {
		m_orders = new Dictionary<LayerType, OrderInLayerforUI>();
		foreach(GameObject canvas in m_allCanvas) {
			// A LayerType that repeats within one canvas makes this ToDictionary throw.
			Dictionary<LayerType, OrderInLayerforUI> t_diActionObject = canvas.GetComponentsInChildren<OrderInLayerforUI>()
																				.ToDictionary(
																					o => o.LayerType,
																					o => o
																				);
			// The same LayerType on two canvases also throws here, because Union keeps both pairs
			// when their values differ.
			m_orders = m_orders.Union(t_diActionObject)
										.ToDictionary(
											o => o.Key,
											o => o.Value
										);
		}
	}

	/// <summary>
	/// UIの表示順を変更する
	/// </summary>
	/// <param name="_changeTarget">表示順を変更したいUI</param>
	/// <param name="_index">表示順の位置</param>
	public void ChangeOrder(LayerType _changeTarget, int _index) {
		m_orders[_changeTarget].SetOrderIndex(_index);
		// The target gets its new index first; then every entry, the target included, refreshes
		// its index and parent.
		foreach(KeyValuePair<LayerType,OrderInLayerforUI> pair in m_orders) {
			pair.Value.SetCurrentOrderIndex();
			pair.Value.SetCurrentParent();
		}
	}

	/// <summary>
	/// UIの表示順を変更する
	/// </summary>
	/// <param name="_changeTarget">表示順を変更したいUI</param>
	/// <param name="_refPoint">基準となるUI</param>
	/// <param name="_order">参照したUIの前に出すか後ろに出すか</param>
	public void ChangeOrder(LayerType _changeTarget, LayerType _refPoint, ChangeOrderType _order) {
		if(_order == ChangeOrderType.Back) {
			ChangeOrderBack(_changeTarget,_refPoint);
			return;
		}
		ChangeOrderFront(_changeTarget,_refPoint);
	}

	public void ChangeOrderBack(LayerType _changeTarget, LayerType _back) {
		OrderInLayerforUI target = m_orders[_changeTarget];
		OrderInLayerforUI back = m_orders[_back];
		target.SetSameParent(back);
		// The target first takes the reference's parent, so the two indices refer to the same
		// parent. With the reference at index 3, the target is set to 4 here, while
		// ChangeOrderFront sets it to 3.
		int t_backIndex = back.CurrentOrderIndex();
		ChangeOrder(_changeTarget,t_backIndex + 1);
	}

	public void ChangeOrderFront(LayerType _changeTarget, LayerType _front) {
		OrderInLayerforUI target = m_orders[_changeTarget];
		OrderInLayerforUI front = m_orders[_front];
		target.SetSameParent(front);
		int t_frontIndex = front.CurrentOrderIndex();
		ChangeOrder(_changeTarget,t_frontIndex);
	}
}
