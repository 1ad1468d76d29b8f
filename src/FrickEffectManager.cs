/*
 * Queues particle plays and starts at most one per frame. Both PlayEffect overloads append a type,
 * a position and a scale to three parallel lists. Update takes the head of each list, moves and
 * scales the matching ParticleSystem, plays it, and then removes those heads.
 */
using System.Collections.Generic;
using UnityEngine;
public class FrickEffectManager : MonoBehaviour
{
    public static FrickEffectManager main;

    /// <summary>
    /// The enum order is the index into m_Particles; Combo, for example, plays m_Particles[2].
    /// </summary>
    public enum ParticleType
    {
        Splash,
        Splash2,
        Combo,
        BossSplash,
        BossSplash2,
        StarEffect,
        HealthHit,
        BossEffect
    }
    [SerializeField]
    private ParticleSystem[] m_Particles;

    /// <summary>
    /// These three lists must keep the same length; every add and every removal touches all three.
    /// </summary>
    private List<ParticleType> m_TypeList = new List<ParticleType>();
    private List<Vector3> m_PlayPosList = new List<Vector3>();
    private List<Vector3> m_PlaySizeList = new List<Vector3>();

    private void Awake()
    {
        main = this;
    }
    private void Update()
    {
        if (m_TypeList.Count <= 0)
        {
            return;
        }
        PlayEffect();
    }
    private void PlayEffect()
    {
        m_Particles[(int)m_TypeList[0]].transform.localScale = m_PlaySizeList[0];
        m_Particles[(int)m_TypeList[0]].transform.position = m_PlayPosList[0];
        m_Particles[(int)m_TypeList[0]].Play();
        m_TypeList.RemoveAt(0);
        m_PlaySizeList.RemoveAt(0);
        m_PlayPosList.RemoveAt(0);
    }
    public void PlayEffect(Vector3 _pos,ParticleType _type)
    {
        m_TypeList.Add(_type);
        m_PlayPosList.Add(_pos);
        // Without a size, the effect plays at unit scale.
        m_PlaySizeList.Add(Vector3.one);
    }

    public void PlayEffect(Vector3 _pos,Vector3 _size,ParticleType _type)
    {
        m_TypeList.Add(_type);
        m_PlayPosList.Add(_pos);
        m_PlaySizeList.Add(_size);
    }
}
