/*
 * On Awake, sets the ripple material's color from the device's local hour. The color is not
 * updated again while the object lives.
 */
using UnityEngine;

public class TimeChange : MonoBehaviour
{
    [SerializeField] private Color m_MorningColor;//朝の色
    [SerializeField] private Color m_NoonColor;//昼の色
    [SerializeField] private Color m_EvenningColor;//夕方の色
    [SerializeField] private Color m_NightColor;//夜の色
    [SerializeField] private Material m_RippleMaterial;//波紋のマテリアル

    private void Awake()
    {
        TimeChangeColor();
    }

    /// <summary>
    /// 現在の時刻で波紋の色を変更
    /// </summary>
    private void TimeChangeColor()
    {
        int hour = System.DateTime.Now.Hour;
        // Bands: 4–10 is morning, 11–15 noon and 16–18 evening; hours 19–23 and 0–3 fall through
        // to night.
        if (hour >= 4 && hour < 11)
        {
            m_RippleMaterial.color = m_MorningColor;
            return;
        }
        if (hour >= 11 && hour < 16)
        {
            m_RippleMaterial.color = m_NoonColor;
            return;
        }
        if (hour >= 16 && hour < 19)
        {
            m_RippleMaterial.color = m_EvenningColor;
            return;
        }
        m_RippleMaterial.color = m_NightColor;
    }
}
