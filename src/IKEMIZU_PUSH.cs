using UnityEngine;

/// <summary>
/// プッシュ通知
/// </summary>
public class IKEMIZU_PUSH : MonoBehaviour
{
    [SerializeField]
    private Entity_Weather _data;

    // Use this for initialization
    void Start ()
    {
        Application.targetFrameRate = 60;
        LocalNotification.ClearNotifications();
    }

    /// <summary>
    /// プッシュ通知を初期化する場合に呼ぶ
    /// </summary>
    private void InitSetPush()
    {
        int _day = 10;// 時間
        LocalNotification.SendNotification(1, 5000, "PushTest", "TESTESTEST", new Color32(0xff, 0x44, 0x44, 255), true, true, true, "", null, "default");
    }

    private void DebugWeatherGet()
    {
        // Each key is read with GetKeyDown, so a held key logs once per press.
        if (Input.GetKeyDown(KeyCode.P))
        {
            Debug.Log("北海道の5月の平均気温は" + SingletonMonoBehaviour<WeatherCore>.Instance.GetPrefectureAverageTemperature(WeatherCore.Prefecture.Hokkaido, 5));
        }

        if (Input.GetKeyDown(KeyCode.O))
        {
            Debug.Log("神奈川の5月の平均気温は" + SingletonMonoBehaviour<WeatherCore>.Instance.GetPrefectureAverageTemperature(WeatherCore.Prefecture.Kanagawa, 5));
        }

        if (Input.GetKeyDown(KeyCode.I))
        {
            var date = System.DateTime.Now;
            var pref = WeatherCore.Prefecture.Hokkaido;
            // Uses the current hour both inside the date and as the separate hour argument.
            Debug.Log(pref.ToString() + "の" + date.Year + "年" + date.Month + "月" + date.Day + "日" + date.Hour + "時の気温は" + SingletonMonoBehaviour<WeatherCore>.Instance.GetHourTemperature(pref, date, date.Hour) + "度");
        }

        if (Input.GetKeyDown(KeyCode.U))
        {
            //今日の沖縄の時間ごとの気温と天気
            var pref = WeatherCore.Prefecture.Okinawa;
            // This query uses a fixed day at midnight rather than the current date.
            var nowDate = new System.DateTime(2018, 9, 9, 0, 0, 0);
            var list = SingletonMonoBehaviour<WeatherCore>.Instance.GetTemperatureList(pref, nowDate);
            var weatherList = SingletonMonoBehaviour<WeatherCore>.Instance.GetWeatherList(pref, nowDate);
            // The weather list is indexed with the temperature list's counter, so it must hold at
            // least as many entries.
            for (var i = 0; i < list.Count; i++)
            {
                Debug.Log("今日の" + i + "時の気温:" + list[i] + "度");
                Debug.Log("今日の" + i + "時の天気:" + weatherList[i].ToString());
            }
        }
    }

    // Update is called once per frame
    void Update ()
    {
	}
}
