/*
 * Creates a fixed pool of point-text effects under itself at startup and starts the first idle one
 * on each request.
 */
using System.Collections.Generic;
using UnityEngine;

public class FrickCharaEffectManager : MonoBehaviour
{
    public static FrickCharaEffectManager main;

    /// <summary>
    /// Pool size; no effects are created at runtime beyond this.
    /// </summary>
    [SerializeField] private int m_MaxCharaEffectCount = default;
    [SerializeField] private GameObject m_CharaEffectPrefab = default;

    private List<FrickCharaEffect> m_CharaEffects = new List<FrickCharaEffect>();

    private void Awake()
    {
        main = this;
        CreateCharaEffectObject();
    }

    private void CreateCharaEffectObject() 
    {
        for (int i = 0; i < m_MaxCharaEffectCount;i++)
        {
            GameObject obj = Instantiate(m_CharaEffectPrefab, transform.position, Quaternion.identity);
            // Parented under the manager so the effects share its hierarchy.
            obj.transform.SetParent(this.gameObject.transform);
            m_CharaEffects.Add(obj.GetComponent<FrickCharaEffect>());
        }
    }

    public void PlayCharaEffect(int _point,Vector3 _pos) 
    {
        // The first idle effect is used. If all are busy the request is dropped, and since the
        // effect itself adds the points, those points are not credited either.
        for (int i = 0;i < m_CharaEffects.Count;i++)
        {
            if (m_CharaEffects[i].GetIsPlaying()==false) 
            {
                m_CharaEffects[i].PlayEffect(_point, _pos);
                return;
            }
        }
    }
}
