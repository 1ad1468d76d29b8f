/*
 * A serializable timer that the caller advances by hand. It counts up from 0 to setTime, or down
 * from setTime to 0, and keeps time inside that range. TimeUpdate moves it toward its end and the
 * Inverse methods move it back. Finish and GetRate report progress, and GetRate rises from 0 to 1
 * in both modes. SetActive(false) stops updates but not queries, and Init restarts the timer.
 */
using UnityEngine;

[System.Serializable]
public class Timer
{
    [HeaderAttribute("設定時間（秒）")]
    [SerializeField]
    private float setTime;
    /// <summary>
    /// Not serialized; Init sets it from mode and setTime.
    /// </summary>
    private float time;

    [HeaderAttribute("タイマーの種類")]
    [SerializeField]
    private TimerMode mode;

    private bool isActive = true;

    /// <summary>
    /// [必須設定項目]
    /// コンストラクタ
    /// </summary>
    /// <param name="setTime">セットする時間。※float型だよ</param>
    /// <param name="mode = Timer.COUNTUP">カウントの種類。※デフォルトで0（飛ばしてOK）<br>0 = 加算,1 = 減算</br></param>
    public Timer(float setTime, TimerMode mode = TimerMode.COUNTUP)
    {
        this.mode = mode;
        this.setTime = setTime;

        // Count-up leaves time at its default of 0.
        if (mode == TimerMode.COUNTDOWN)
        {
            this.time = setTime;
        }

        isActive = true;
    }

    public void Init()
    {
        isActive = true;

        switch(mode)
        {
            case (TimerMode.COUNTUP):
                time = 0;
                break;

            default:
                time = setTime;
                break;
        }
    }

    /// <summary>
    /// 指定したフレーム数からランダムでSetTimeを設定し、Initする
    /// </summary>
    /// <param name="_settingTime"></param>
    public void InitRandomSettingTime(Vector2 _settingTime)
    {
        // Uses x as the minimum and y as the maximum.
        InitRandomSettingTime(_settingTime.x, _settingTime.y);
    }

    public void InitRandomSettingTime(float _minInterval, float _maxInterval)
    {
        // Random.Range with floats can return either bound, so the setting lies in [min, max].
        setTime = Random.Range(_minInterval, _maxInterval);

        Init();
    }

    public void TimeUpdate()
    {
        TimeUpdate(Time.deltaTime);
    }

    public void TimeUpdate(float update)
    {
        if (!isActive) return;

        switch (mode)
        {
            //カウントアップモード
            case (TimerMode.COUNTUP):
                // Example: setTime 3, time 2.9 and update 0.2 give 3.1, which is clamped to 3, so
                // Finish turns true and stays true.
                time += update;
                //MinValueを使用して最大値を決めればタイマー時間が過ぎても増加はない
                //Limit取得可能
                time = Mathf.Min(time, setTime);
                break;

            //カウントダウンモード
            default:
                //timeから引いていく。
                time -= update;

                //MaxValueを使用して最小値を決めればタイマー時間が0になったら引かれることはない
                //Limit取得可能
                time = Mathf.Max(time, 0);

                break;

        }

    }

    /// <summary>
    /// 増減が逆向きバージョン
    /// </summary>
    public void TimeUpdateInverse()
    {
        TimeUpdateInverse(Time.deltaTime);
    }

    /// <summary>
    /// 増減が逆向きバージョン
    /// </summary>
    public void TimeUpdateInverse(float update)
    {
        if (!isActive)
        {
            return;
        }

        // Count-down runs back toward setTime and count-up back toward 0, which are the end points
        // FinishInverse checks.
        if (this.mode == TimerMode.COUNTDOWN)
        {
            this.time += update;
            this.time = Mathf.Min(time, setTime);
        }
        else
        {
            this.time -= update;
            this.time = Mathf.Max(time, 0);
        }
    }

    /// <summary>
    /// 指定の時間を過ぎたかどうかを判定する。
    /// </summary>
    /// <returns>
    /// 指定の時間を過ぎていればTrue<br>指定した時間に達していなければFalse</br>
    /// </returns>
    public bool Finish()
    {
        switch (mode)
        {
            case (TimerMode.COUNTUP):
                {
                    return (setTime <= time);
                }
            default:
                {
                    return (time <= 0);
                }
        }
    }

    /// <summary>
    /// 増減が逆向きのバージョン
    /// </summary>
    public bool FinishInverse()
    {
        if (this.mode == TimerMode.COUNTDOWN)
        {
            return (setTime <= time);
        }
        else
        {
            return (time <= 0);
        }

    }

    /// <summary>
    /// Timeを設定する
    /// </summary>
    /// <param name="time"></param>
    public void SetTime(float time)
    {
        // Not clamped, so a value outside 0 to setTime stays until the next update clamps it.
        this.time = time;
    }

    /// <summary>
    /// 現在の時間を取得する。（一秒ごとぐらいのUIに負荷をかけないように）
    /// </summary>
    /// <returns>Timerで格納している時間を取得できる</returns>
    public float GetTime()
    {
        return time;
    }

    /// <summary>
    /// 現在の時間を設定した時間で割った割合を返します
    /// カウントアップなら 0,1 ダウンなら 1,0
    /// </summary>
    /// <returns></returns>
    public float GetRate()
    {
        switch(mode)
        {
            case TimerMode.COUNTUP:
                return time / setTime;
            default:
                // Example: count-down with setTime 4 and time 1 gives 1 - 0.25 = 0.75. setTime
                // must be nonzero for a finite rate.
                return 1.0f - (time / setTime);
        }
    }
    public float GetRateInverse()
    {
        switch (mode)
        {
            case TimerMode.COUNTUP:
                return 1.0f - (time / setTime);
            default:
                // The complement of GetRate, falling from 1 to 0 as the timer advances.
                return time / setTime;
        }
    }

    public void SetActive(bool active)
    {
        // Only TimeUpdate and TimeUpdateInverse check this flag, and Init sets it back to true.
        isActive = active;
    }

    public bool IsActive()
    {
        return isActive;
    }

    public float GetSettingTime()
    {
        return setTime;
    }

    /// <summary>
    /// 設定された時間を変換する（指定した時間に向かって増えるから、 Initのたびにそれに設定したり、秒数変更して使う）
    /// </summary>
    /// <param name="time"></param>
    public void SetSettingTime(float time)
    {
        // time is left unchanged. A count-up timer already past the new setting therefore reports
        // Finish at once, and GetRate can exceed 1 until the next update clamps time.
        this.setTime = time;
    }
}
