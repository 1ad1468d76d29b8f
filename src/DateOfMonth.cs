/*
 * Holds a month and day with no year, with setters that clamp and comparison operators that check
 * the month first and the day second.
 */
using UnityEngine;
using System;

[System.Serializable]
public class DateOfMonth {
	[SerializeField,Range(1, 12)]
	private int m_month = 1;
	[SerializeField,Range(1, 31)]
	private int m_day = 1;

	/// <summary>
	/// Arguments are stored as given; only the Month and Day setters clamp.
	/// </summary>
	public DateOfMonth(int _month, int _day) {
		m_month = _month;
		m_day = _day;
	}

	public int Month {
		get {
			return m_month;
		}
		set {
			// Out-of-range values are logged and clamped, so 14 becomes 12 and 0 becomes 1; the
			// day limit is 31 for every month.
			if(value >= 13) {
				Debug.LogWarning("Month is 13 over");
				value = 12;
			} else if(value <= 0) {
				Debug.LogWarning("Month is negative");
				value = 1;
			}
			m_month = value;
		}
	}

	public int Day {
		get {
			return m_day;
		}
		set {
			if(value >= 32) {
				Debug.LogWarning("Day is 32 over");
				value = 31;
			} else if(value <= 0) {
				Debug.LogWarning("Day is negative");
				value = 1;
			}
			m_day = value;
		}
	}

	public static bool operator >= (DateOfMonth _a, DateOfMonth _b) {
		if(_a.m_month > _b.m_month) { return true; }
		// Reached only when the month is not greater: a smaller month fails, or a smaller day when
		// the months are equal. So 3/10 >= 3/5 holds, and equal dates return true.
		if(_a.m_month < _b.m_month || _a.m_day < _b.m_day) { return false; }
		return true;
	}

	public static bool operator <= (DateOfMonth _a, DateOfMonth _b) {
		if(_a.m_month < _b.m_month) { return true; }
		if(_a.m_month > _b.m_month || _a.m_day > _b.m_day) { return false; }
		return true;
	}

	public static DateOfMonth GetCurrentDate() {
		DateTime t_date = DateTime.Now;
		return new DateOfMonth(t_date.Month, t_date.Day);
	}
}
