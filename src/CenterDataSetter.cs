/*
 * Places this rect at the data's X with Y zero, and moves the two assigned rects to the data's top
 * and bottom Y at X zero.
 */
using UnityEngine;

public class CenterDataSetter : MonoBehaviour,IReferData<CenterData>
{
    public RectTransform m_maxTop;
    public RectTransform m_maxButtom;
    public void ReferData(CenterData _data)
    {
        GetComponent<RectTransform>().localPosition = new Vector3(_data.m_posX, 0);
        m_maxTop.localPosition = new Vector3(0, _data.m_maxTopY);
        m_maxButtom.localPosition = new Vector3(0, _data.m_maxBottomY);
    }
}
