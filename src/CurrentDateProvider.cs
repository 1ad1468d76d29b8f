/*
 * Keeps one shared instance that tracks the time of day and the season. Awake registers the first
 * instance, builds the ordered start lists and starts a coroutine that calls SetTime every ten
 * real-time seconds. SetTime reads the clock and date unless the custom-time switch is on, then
 * classifies both by finding the first start not yet reached. Results are list indices cast to
 * TimeState and SeasonType, so list order must match the enum order.
 */
using System.Collections.Generic;
using UnityEngine;

public class CurrentDateProvider : MonoBehaviour
{
    [SerializeField]
    private bool m_useCustomTime;
    [SerializeField]
    private SpanOfTime m_currentTime;
    [SerializeField]
    private DateOfMonth m_currentDay;
    /// <summary>
    /// Set by the first Awake; EffectManager reads the season through it, so that Awake must run
    /// first.
    /// </summary>
    public static CurrentDateProvider Instance;
    private TimeState m_state;
    private SeasonType m_season;

    #region::状態区分
    /// <summary>
    /// Filled by Init in ascending start order; GetCurrentState depends on that order.
    /// </summary>
    public List<SpanOfTime> m_states;
    private static readonly SpanOfTime MORNING_START = new SpanOfTime(4, 00);//朝が始まる時刻
    private static readonly SpanOfTime NOON_START = new SpanOfTime(9, 00);//昼が始まる時刻
    private static readonly SpanOfTime EVENING_START = new SpanOfTime(17, 0);//夕方が始まる時刻
    private static readonly SpanOfTime NIGHT_START = new SpanOfTime(19, 0);//夜が始まる時刻
    #endregion
    #region::季節区分
    private List<DateOfMonth> m_seasons;
    private static readonly DateOfMonth SPRING_START = new DateOfMonth(3, 21);//春が始まる時刻
    private static readonly DateOfMonth SUMMER_START = new DateOfMonth(6, 21);//夏が始まる時刻
    private static readonly DateOfMonth AUTUMN_START = new DateOfMonth(9, 23);//秋が始まる時刻
    private static readonly DateOfMonth WINTER_START = new DateOfMonth(12, 22);//冬が始まる時刻
    #endregion
    #region
    /// <summary>
    /// 時間、季節を区切り、判定をつねに更新していく
    /// </summary>
    private void Awake()
    {
        if(Instance == null)
        {
            Instance = this;
            Init();
            StartCoroutine(TimeUpdate());
        }
        else
        {
            // Destroy(this) removes only this duplicate component; its GameObject stays.
            Destroy(this);
        }
    }

    private void Init()
    {
        m_states = new List<SpanOfTime>
        {
                MORNING_START,
                NOON_START,
                EVENING_START,
                NIGHT_START
        };
        m_seasons = new List<DateOfMonth>
        {
                SPRING_START,
                SUMMER_START,
                AUTUMN_START,
                WINTER_START
        };
    }

    public void SetTime()
    {
        // With the custom time switch on, the time and day set in the inspector are kept.
        if (!m_useCustomTime)
        {
            m_currentTime = SpanOfTime.GetCurrentTime();

            m_currentDay = DateOfMonth.GetCurrentDate();
        }

        m_state = GetCurrentState();

        m_season = GetCurrentSeason();
    }

    /// <summary>
    /// Finds the first season start after today and returns the season before it. Example: on
    /// 5/1 (or on 3/21) Spring 3/21 is not later but Summer 6/21 is, so index 1 is hit and index 0
    /// (Spring) is returned. Dates before 3/21 or from 12/22 fall through to the last entry, Winter.
    /// </summary>
    public SeasonType GetCurrentSeason()
    {
        for (int i = 0; i < m_seasons.Count; i++)
        {
            if (!(m_currentDay >= m_seasons[i]))
            {
                if (i == 0)
                {
                    return (SeasonType)(m_seasons.Count - 1);
                }
                else
                {
                    return (SeasonType)(i - 1);
                }
            }
        }
        return (SeasonType)(m_seasons.Count - 1);
    }

    private System.Collections.IEnumerator TimeUpdate()
    {
        while (true)
        {
            SetTime();
            // A real-time wait keeps the ten-second refresh independent of Time.timeScale.
            yield return new WaitForSecondsRealtime(10);
        }
    }

    /// <summary>
    /// Works like GetCurrentSeason over times. Example: at 12:00, Morning 4:00 and Noon 9:00 are
    /// reached but Evening 17:00 is not, so index 2 is hit and index 1 is returned. Before 4:00
    /// index 0 is hit and the last entry is returned; from 19:00 the loop ends and TimeState.Night
    /// is returned. Missing lists are rebuilt first.
    /// </summary>
    private TimeState GetCurrentState()
    {
        if (m_states == null)
        {
            Init();
        }
        Debug.Log("m_States" + m_states.Count);
        for (int i = 0; i < m_states.Count; i++)
        {
            if (!(m_currentTime >= m_states[i]))
            {
                if (i == 0)
                {
                    return (TimeState)(m_states.Count - 1);
                }
                return (TimeState)(i - 1);
            }
        }

        return TimeState.Night;
    }

    /// <summary>
    /// Divides minutes since midnight by 1439, the last minute of the day, so 0:00 gives 0, 12:00
    /// gives 720 / 1439, about 0.5003, and 23:59 gives exactly 1.
    /// </summary>
    public float RateofDay(SpanOfTime _time)
    {
        float max = 24 * 60 - 1;
        float minute = _time.Hour * 60 + _time.Minute;
        return minute / max;
    }

    public float GetCurrentRateofDay()
    {
        return RateofDay(m_currentTime);
    }
    #endregion

    #region//プロパティ
    public SpanOfTime CurrnetTime
    {
        get
        {
            return m_currentTime;
        }
    }

    public SeasonType CurrentSeason
    {
        get
        {
            return m_season;
        }
    }

    /// <summary>
    /// Recomputes from the stored time on each read, while CurrentSeason returns the value cached
    /// by the last SetTime.
    /// </summary>
    public TimeState CurrentTimeState
    {
        get
        {
            m_state = GetCurrentState();
            return m_state;
        }
    }
    #endregion

}
