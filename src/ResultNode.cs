/*
 * Fills in one result row. It sets the sprite, appends "匹" to the count and "cm" to the size, and
 * writes the weight and point strings unchanged, so callers must include the weight unit.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResultNode : MonoBehaviour {

    public Image m_ResultImage;
    public Text m_ResultTotalCount;
    public Text m_ResultMaxSize;
    public Text m_ResultMaxWeight;
    public Text m_ResultPoint;

    public void UpdateFishInfo(Sprite _sp,string _totalCount,string _maxsize,string _maxWeight,string _getpoint)
    {
        m_ResultImage.sprite = _sp;
        m_ResultTotalCount.text = _totalCount + "匹";
        m_ResultMaxSize.text = _maxsize + "cm";
        m_ResultMaxWeight.text =_maxWeight;
        m_ResultPoint.text = _getpoint;

    }
}
