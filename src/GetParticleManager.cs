/*
 * Keeps a pool of 20 catch effects parked off screen at y -500 and plays them in turn toward
 * m_TargetPosition, reusing the oldest once all have been used.
 */
using System.Collections.Generic;
using UnityEngine;

public class GetParticleManager : MonoBehaviour
{
    public static GetParticleManager main;

    [SerializeField] private GameObject m_GetParticle;
    private int m_PlayCount=0;

    private List<GetParticlePrefab> particleList=new List<GetParticlePrefab>();
    [SerializeField] private GameObject m_TargetPosition;
    private void Awake()
    {
        main = this;
    }
    void Start()
    {
        CreateParticleParent();
    }

    /// <summary>
    /// 粒子親を作成
    /// </summary>
    private void CreateParticleParent()
    {
        // Fixed pool of 20. A 21st PlayParticle call reuses the first instance, which restarts its
        // flight if it is still moving.
        for (int i = 0; i < 20; i++)
        {
            GameObject g=Instantiate(m_GetParticle, Vector3.zero, Quaternion.identity);
            g.transform.SetParent(transform);
            g.transform.position = new Vector3(0, -500, 0);
            GetParticlePrefab gparticle = g.GetComponent<GetParticlePrefab>();
            particleList.Add(gparticle);
        }
    }

    public void PlayParticle()
    {
        // During a boss wave nothing plays and the pool index does not advance.
        if (FishSpawner.Instance.m_IsBossWave)
        {
            return;
        }
        particleList[m_PlayCount].Play(m_TargetPosition);
        m_PlayCount++;
        // After index 19 plays, the count reaches 20 and wraps back to 0.
        if (m_PlayCount>particleList.Count-1)
        {
            m_PlayCount = 0;
        }
    }
}
