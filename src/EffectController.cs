/*
 * Spawns pooled particle effects at random listed positions, decided by chance at a fixed
 * interval. Init must run before the Update coroutine starts, since it creates the pool and, in
 * loop mode, the interval counter. Each round Play skips while the playing count is at the cap;
 * otherwise it rolls against the emergence rate, reuses a finished particle or instantiates one,
 * moves it and plays it. In loop mode rounds are paced by the interval counter; otherwise each
 * waits the interval in seconds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
[System.Serializable]
public class EffectController
{
    [SerializeField]
    private int m_judgeInterval = 10;
    [SerializeField]
    [Range(0, 1), Tooltip("出現確率")]
    private float m_emergenceRate = 0.5f;
    [SerializeField]
    private int m_maxSameSize = 1;
    [SerializeField]
    private GameObject m_effect;
    [SerializeField]
    private bool m_useLoop;
    [SerializeField]
    private float m_animationTime;
    [SerializeField]
    private List<Vector3> m_emergencePositions;
    [SerializeField]
    private EmergenceType m_type;
    [SerializeField]
    private SeasonType m_seasonType;
    [SerializeField]
    private Weather m_weather;
    private List<ParticleSystem> m_particles;
    private CoroutineInterval m_loopInterval;

    public void Init()
    {
        m_particles = new List<ParticleSystem>();
        if(m_useLoop)
        {
            m_loopInterval = new CoroutineInterval(m_judgeInterval, m_judgeInterval);
        }
    }

    public IEnumerator Update()
    {
        while (true)
        {
            Play();
            if (m_useLoop)
            {
                while (true)
                {
                    // Runs every frame while waiting, so a particle is stopped within a frame of
                    // passing m_animationTime.
                    foreach (var particle in m_particles)
                    {
                        StopOverTime(particle);
                    }
                    m_loopInterval.Update();

                    if (m_loopInterval.IntervalFinish())
                    {
                        m_loopInterval.Init();
                        break;
                    }
                    yield return null;
                }
            }
            else
            {
                yield return new WaitForSeconds(m_judgeInterval);
            }
        }
    }

    private void Play()
    {
        if (m_particles.Where(p => p.isPlaying).Count() >= m_maxSameSize)
        {
            return;
        }

        if (IsCreate())
        {
            var particle = Order();
            particle.transform.position = RandomEmergencePosition();
            particle.Play();
        }
    }

    private ParticleSystem Create()
    {
        GameObject go = GameObject.Instantiate(m_effect);
        var result = go.GetComponent<ParticleSystem>();

        m_particles.Add(result);
        return result;
    }

    private Vector3 RandomEmergencePosition()
    {
        // Integer Range excludes the maximum, so the index is 0 to Count - 1; the list needs at
        // least one position.
        int random = UnityEngine.Random.Range(0, m_emergencePositions.Count);
        return m_emergencePositions[random];
    }

    private ParticleSystem Order()
    {
        // Reuses the first pooled particle that CanReplay accepts; only when none is free does
        // Create grow the pool and register the new one.
        var particle = m_particles.FirstOrDefault(p => CanReplay(p));
        if (particle == null)
        {
            return Create();
        }
        return particle;
    }

    private void StopOverTime(ParticleSystem _p)
    {
        if (_p.time > m_animationTime)
        {
            _p.Stop();
        }
    }

    private bool IsCreate()
    {
        // Float Range includes both ends; with a rate of 0.5 a roll of 0.5 or less spawns, so
        // about half the rounds spawn, and a rate of 1 spawns every round.
        float random = UnityEngine.Random.Range(0f, 1f);
        return random <= m_emergenceRate;
    }

    /// <summary>
    /// In loop mode a particle is reusable once StopOverTime has stopped it; otherwise IsAlive must
    /// report it fully finished.
    /// </summary>
    private bool CanReplay(ParticleSystem _p)
    {
        if (m_useLoop)
        {
            return _p.isStopped;
        }
        else
        {
            return !_p.IsAlive();
        }
    }

    public SeasonType GetSeason()
    {
        return m_seasonType;
    }
    public void SetSpawnPoint(List<Vector3> _points)
    {
        // Replaces the list reference rather than copying the points.
        m_emergencePositions = _points;
    }
}
