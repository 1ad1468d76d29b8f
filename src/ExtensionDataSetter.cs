/*
 * Passes the front image data to the front controller, then applies each layer order change, in
 * list order, through the shared water manager's layer manager.
 */
using UnityEngine;

public class ExtensionDataSetter : MonoBehaviour, IReferData<ExtensionData>
{
    [SerializeField]
    private FrontImageController m_front;
    [SerializeField]
    private UILayerManager m_layerManager;

    public void ReferData(ExtensionData _data)
    {
        m_front.Data(_data.m_frontImageDatas);
        foreach (var order in _data.m_changeOrders)
        {
            PullOutWaterManager.Instance.LayerManager().ChangeOrder(order.m_changeLayer, order.m_nextLayer, order.m_changeType);
        }
    }
}
