/*
 * Static holder for the AlertObject children, gathered in hierarchy order in Awake. PlayAlert(n)
 * starts the nth child's alert unless its CanPlay returns false.
 */
using System.Collections.Generic;
using UnityEngine;

public class AlertEffect : MonoBehaviour
{
    private List<AlertObject> m_Alerts = new List<AlertObject>();

    public static AlertEffect main;

    private void Awake()
    {
        main = this;
        InitSet();
    }

    private void InitSet()
    {
        foreach (Transform child in this.transform)
        {
            m_Alerts.Add(child.GetComponent<AlertObject>());
        }
    }

    public void PlayAlert(int _alertNumber)
    {
        // The index must lie within the child count, or the list lookup throws.
        if (!m_Alerts[_alertNumber].CanPlay())
        {
            return;
        }
        m_Alerts[_alertNumber].StartAlert();
    }
}
