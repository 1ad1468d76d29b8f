/*
 * Gates a repeating action behind a random wait: call Update every frame, act when IntervalFinish
 * is true, call StartAction to hold the gate shut, then call Init to restart the timer with a
 * freshly rolled wait.
 */
using UnityEngine;
public class CoroutineInterval
{
	Timer m_timer = null;
	bool m_canAction;

	float m_minInterval;
	float m_maxInterval;

	//変位型
	public CoroutineInterval( float _minInterval, float _maxInterval )
	{
		m_minInterval = _minInterval;
		m_maxInterval = _maxInterval;

		m_timer = new Timer( RandomInterval(), TimerMode.COUNTUP );
		m_canAction = true;
	}

	public CoroutineInterval( Vector2 _interval )
	{
		m_minInterval = _interval.x;
		m_maxInterval = _interval.y;

		m_timer = new Timer( RandomInterval(), TimerMode.COUNTUP );
		m_canAction = true;
	}

	/// <summary>
	/// Random.Range with floats includes both ends, so an interval of (2, 5) can give any wait from
	/// 2 to 5.
	/// </summary>
	float RandomInterval() => Random.Range( m_minInterval, m_maxInterval );

	/// <summary>
	/// Stays false after StartAction, even once the timer is done, until Init opens the gate again.
	/// </summary>
	public bool IntervalFinish() => m_timer.Finish() && m_canAction;
	public void StartAction() => m_canAction = false;

	public void Update() => m_timer.TimeUpdate();

	public void Init()
	{
		m_timer.Init();
		m_canAction = true;
		m_timer.SetSettingTime( RandomInterval() );
	}
}
