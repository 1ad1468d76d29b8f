/*
 * Moves this rect to the data's X with Y zero, puts the two max rects at the data's top and bottom
 * Y with X zero, and gives the two min rects the data's full positions.
 */
using UnityEngine;

public class RightDataSetter : MonoBehaviour, IReferData<RightSpawnData>
{
    public RectTransform m_maxTop;
    public RectTransform m_maxButtom;
    public RectTransform m_minTop;
    public RectTransform m_minBottom;
    public void ReferData(RightSpawnData _data)
    {
        GetComponent<RectTransform>().localPosition = new Vector3(_data.m_posX, 0);
        m_maxTop.localPosition = new Vector3(0, _data.m_maxTopY);
        m_maxButtom.localPosition = new Vector3(0, _data.m_maxBottomY);

        m_minTop.localPosition = _data.m_minTop;
        m_minBottom.localPosition = _data.m_minBottom;
    }
}
