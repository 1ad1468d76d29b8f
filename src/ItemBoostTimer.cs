/*
 * Counts down to one hour after a boost time read from PlayerCore, choosing which time by three
 * Inspector flags.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class ItemBoostTimer : MonoBehaviour
{
    [SerializeField] private Text m_RevivalTimerText;
    private DateTime m_BeforeTime;
    private DateTime m_NextRevivalTime;

    [SerializeField] private bool m_IsPondBoost;
    [SerializeField] private bool m_IsFrickBoost;
    [SerializeField] private bool m_IsGachaBoost;

    private void OnEnable()
    {
        // If several flags are set, the last read wins; if none is, m_BeforeTime stays
        // DateTime.MinValue and the text reads 00:00:00.
        if(m_IsPondBoost == true)
        {
            m_BeforeTime = PlayerCore.Instance.GetPondBoost();
        }

        if(m_IsFrickBoost == true)
        {
            m_BeforeTime = PlayerCore.Instance.GetFrickBoost();
        }

        if(m_IsGachaBoost == true)
        {
            m_BeforeTime = PlayerCore.Instance.GetGachaBoost();
        }

        Debug.Log(m_BeforeTime);
        m_NextRevivalTime = m_BeforeTime.AddHours(1);
        Debug.Log(m_NextRevivalTime);
    }

    private void Update()
    {
        // Checked against local time every frame; 41 minutes 40 seconds left shows as 00:41:40.
        TimeSpan remainingTime = m_NextRevivalTime - System.DateTime.Now;
        if (remainingTime.TotalSeconds > 0)
        {
            m_RevivalTimerText.text = remainingTime.Hours.ToString().PadLeft(2, '0') + ":" + remainingTime.Minutes.ToString().PadLeft(2, '0') + ":" + remainingTime.Seconds.ToString().PadLeft(2, '0');
        }
        else
        {
            m_RevivalTimerText.text = "00:00:00";
        }
    }
}
