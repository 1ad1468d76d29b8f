/*
 * Lets the A and D keys step backward and forward through a list of fish data, wrapping at both
 * ends, and passes each chosen entry to a fish display.
 */
using System.Collections.Generic;
using UnityEngine;

public class FishDataInfoChanger : MonoBehaviour
{
    public FishDisplay m_fd;
    public List<FishDataInfo> m_datas;

    /// <summary>
    /// Starts at 0, so the first D press shows the second entry rather than the first.
    /// </summary>
    private int m_index;

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            DataBack();
        }
        if (Input.GetKeyDown(KeyCode.D))
        {
            DataFront();
        }
    }
    public void DataFront()
    {
        m_index++;
        if (m_index >= m_datas.Count)
        {
            m_index = 0;
        }
        DataChange(m_index);
    }
    public void DataBack()
    {
        m_index--;
        if (m_index < 0)
        {
            // Stepping back from 0 goes to the last entry; with three entries, -1 becomes 2.
            m_index = m_datas.Count - 1;
        }
        DataChange(m_index);
    }
    private void DataChange(int index)
    {
        FishDataInfo tmp = m_datas[index];
        m_fd.DataReceive(tmp);
    }
}
