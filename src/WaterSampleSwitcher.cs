/*
 * Shows exactly one object from an inspector array at a time. It starts with the first and moves
 * to the next on each Next call.
 */
using UnityEngine;

/// <summary>
/// 水サンプル切替処理
/// </summary>
public class WaterSampleSwitcher : MonoBehaviour
{
    [SerializeField]
    private GameObject[] m_WaterSample;		    // 水サンプル
    private int m_sampleNumner;		          // サンプル番号

    private void Awake()
    {
        m_sampleNumner = 0;
        for (int i = 0; i < m_WaterSample.Length; ++i)
        {
            m_WaterSample[i].SetActive(false);
        }
        // The array needs at least one element, or this index throws.
        m_WaterSample[m_sampleNumner].SetActive(true);
    }

    public void Next()
    {
        m_sampleNumner++;
        // With three samples, index 2 becomes 3, which is past Length - 1, so it wraps back to 0.
        if (m_sampleNumner > m_WaterSample.Length - 1)
        {
            m_sampleNumner = 0;
        }
        for (int i = 0; i < m_WaterSample.Length; ++i)
        {
            m_WaterSample[i].SetActive(false);
        }
        m_WaterSample[m_sampleNumner].SetActive(true);
    }
}
