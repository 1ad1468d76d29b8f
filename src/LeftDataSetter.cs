/*
 * Places this rect at the data's X with Y zero, sets two assigned rects to the data's top and
 * bottom Y at X zero, and copies two full positions onto the other pair.
 */
using UnityEngine;


public class LeftDataSetter : MonoBehaviour,IReferData<LeftSpawnData>
{
    public RectTransform m_maxTop;
    public RectTransform m_maxButtom;
    public RectTransform m_minTop;
    public RectTransform m_minBottom;
    public void ReferData(LeftSpawnData _data)
    {
        GetComponent<RectTransform>().localPosition = new Vector3(_data.m_posX,0);
        m_maxTop.localPosition = new Vector3(0, _data.m_maxTopY);
        m_maxButtom.localPosition = new Vector3(0, _data.m_maxBottomY);

        m_minTop.localPosition = _data.m_minTop;
        m_minBottom.localPosition = _data.m_minBottom;
    }
}
