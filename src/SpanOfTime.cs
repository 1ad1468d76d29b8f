/*
 * Holds an hour and minute of the day, with setters that clamp and comparison operators that check
 * the hour first and the minute second.
 */
using UnityEngine;
using System;

[System.Serializable]
public class SpanOfTime {
	[SerializeField,Range(0,23)]
	private int m_hour;
	[SerializeField,Range(0,59)]
	private int m_minute;

	public SpanOfTime(int _hour, int _minute) {
		m_hour = _hour;
		m_minute = _minute;
	}

	public int Hour {
		get {
			return m_hour;
		}
		set {
			// Out-of-range values are logged and clamped, so 25 becomes 23 and -1 becomes 0; the
			// constructor stores its values without checking them.
			if(value >= 24) {
				Debug.LogWarning("Hour is 24 over");
				value = 23;
			} else if(value < 0) {
				Debug.LogWarning("Hour is negative");
				value = 0;
			}
			m_hour = value;
		}
	}

	public int Minute {
		get {
			return m_minute;
		}
		set {
			if(value >= 60) {
				Debug.LogWarning("Minute is 60 over");
				value = 59;
			} else if(value < 0) {
				Debug.LogWarning("Minute is negative");
				value = 0;
			}
			m_minute = value;
		}
	}

	public static bool operator >= (SpanOfTime _a, SpanOfTime _b) {
		if(_a.m_hour > _b.m_hour) { return true; }
		// Reached only when the hour is not greater: a smaller hour fails, or a smaller minute
		// when the hours are equal. So 10:30 >= 10:15 holds, and equal times return true.
		if(_a.m_hour < _b.m_hour || _a.m_minute < _b.m_minute) { return false; }
		return true;
	}

	public static bool operator <= (SpanOfTime _a, SpanOfTime _b) {
		if(_a.m_hour < _b.m_hour) { return true; }
		if(_a.m_hour > _b.m_hour || _a.m_minute > _b.m_minute) { return false; }
		return true;
	}

	public static SpanOfTime GetCurrentTime() {
		DateTime t_date = DateTime.Now;
		return new SpanOfTime(t_date.Hour,t_date.Minute);
	}
}
