/*
 * Asset holding a list of effect entries, each pairing an effect object with when and how often it
 * may appear, all set by hand in the inspector.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName="EffectDataInfo", menuName="IKENOMIZU/EffectDatainfo")]
public class EffectDataInfo : ScriptableObject
{
	public List<EffectDataOfType> m_effectDatas = null;
}

[System.Serializable]
public class EffectDataOfType
{
	public int m_judgeInterval = 10;
	/// <summary>
	/// The inspector slider keeps this between 0 and 1.
	/// </summary>
	[Range(0,1f)]
	[Tooltip("出現確率")]
	public float m_emergenceRate = 0.5f;

	public int m_maxSameSize = 1;

	public GameObject m_effect;
	public bool m_useLoop;
	public float m_animationTime;

	public EmergenceType m_type;
	public SpanOfTime m_startEmergenceTime;
	public SpanOfTime m_endEmetrgenceTime;

	public SeasonType m_emergenceSeason;
}
