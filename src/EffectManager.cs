/*
 * Keeps only the effect controllers whose season matches the provider's current season,
 * initializes them, and later runs each one's loop as a coroutine here.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class EffectManager : MonoBehaviour
{
    private List<EffectController> m_controllers;

    public void SetEffects(List<EffectController> _controllers)
    {
        var season = CurrentDateProvider.Instance.CurrentSeason;
        m_controllers = _controllers.Where(c => c.GetSeason() == season).ToList();

        foreach (var item in m_controllers)
        {
            item.Init();
        }
    }

    public void StartEffect()
    {
        foreach (var item in m_controllers)
        {
            StartCoroutine(item.Update());
        }
    }
}
