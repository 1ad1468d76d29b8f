/*
 * Computes temperature and weather for a prefecture and time from three serialized tables, plus a
 * list of overrides loaded from the NCMB WEATHER class at Start. Temperature is the prefecture's
 * monthly average plus an hourly offset looked up by day of month and hour. Weather first checks
 * the NCMB overrides for a row matching month, day and hour. Otherwise a counter built from
 * prefecture, day and hour picks a row from the weather-counter table, and rain can then become
 * HarvyRain on odd days or Snow at 3 degrees or below. Every public single-time and 24-hour list
 * method runs this same pipeline.
 */
using System.Collections.Generic;
using UnityEngine;
using NCMB;

public class WeatherCore : SingletonMonoBehaviour<WeatherCore> {
  [SerializeField]
  private Entity_Weather m_WeatherData;
  [SerializeField]
  private Entity_Table1 m_TemperatureTable;
  [SerializeField]
  private Entity_WeatherCounter m_WeatherCounterTable;

  /// <summary>
  /// Declaration order matters. The int cast is used as the sheet index into m_WeatherData and as
  /// an addend in GetWeatherCounter, so Hokkaido is 0 and Okinawa is 46.
  /// </summary>
  public enum Prefecture {
    Hokkaido,
    Aomori,
    Iwate,
    Miyagi,
    Akita,
    Yamagata,
    Hukushima,
    Ibaragi,
    Tochigi,
    Gunma,
    Saitama,
    Chiba,
    Tokyo,
    Kanagawa,
    Niigata,
    Toyama,
    Ishikawa,
    Hukui,
    Yamanashi,
    Nagano,
    Gihu,
    Shizuoka,
    Aichi,
    Mie,
    Shiga,
    Kyoto,
    Oosaka,
    Hyougo,
    Nara,
    Wakayama,
    Tottori,
    Simane,
    Okayama,
    Hiroshima,
    Yamaguti,
    Tokushima,
    Kagawa,
    Ehime,
    Kouchi,
    Hukuoka,
    Saga,
    Nagasaki,
    Kumamoto,
    Ooita,
    Miyazaki,
    Kagoshima,
    Okinawa
  }

  /// <summary>
  /// One override row from NCMB: its weather applies on the given month and day for hours startTime
  /// through endTime, both inclusive.
  /// </summary>
  [System.Serializable]
  public class NCMBWeather {
    public Weather weather;
    public int month;
    public int day;
    public int startTime;
    public int endTime;

    public NCMBWeather(Weather _w, int _m, int _d, int _st, int _et) {
      weather = _w;
      month = _m;
      day = _d;
      startTime = _st;
      endTime = _et;
    }
    public NCMBWeather(int _w, int _m, int _d, int _st, int _et) {
      // Accepts only 0 up to the number of Weather names minus one. Anything else, such as -1, is
      // logged and stored as Sun.
      if (System.Enum.GetNames(typeof(Weather)).Length > _w && _w >= 0) {
        //天気を表すint型のintをEnumと紐付けて保管している
        weather = (Weather)System.Enum.ToObject(typeof(Weather), _w);
        Debug.Log("NCMBの天気は" + weather.ToString());
      } else {
        Debug.Log("Error 晴れにします");
        weather = Weather.Sun;
      }

      month = _m;
      day = _d;
      startTime = _st;
      endTime = _et;
    }
  }

  /// <summary>
  /// Filled only by the NCMB query callback. Entries are appended, so calling GetNCMBWeather again
  /// adds the same rows a second time.
  /// </summary>
  [SerializeField]
  private List<NCMBWeather> m_NcmbWeathers = new List<NCMBWeather>();

  private void Start() {
    GetNCMBWeather();
  }

  public void GetNCMBWeather() {

    //NCMBデータストアから天気データを取得する
    NCMBQuery<NCMBObject> query = new NCMBQuery<NCMBObject>("WEATHER");
    //天気データの検索を行う
    query.FindAsync((List<NCMBObject> objList, NCMBException e) => {
      // On failure no overrides are added, so weather comes entirely from the counter table.
      if (e != null) {
        //取得失敗
        Debug.Log("取得失敗");
        SingletonMonoBehaviour<UiCore>.Instance.SystemWindow("データが取得できませんでした。\nタイトルへ戻ります", SingletonMonoBehaviour<SceneCore>.Instance.BackTitle);
      } else {
        //取得成功
        Debug.Log("取得成功");

        for (int i = 0; i < objList.Count; i++) {
          // Every column goes through Convert.ToInt32, so the stored values must be numbers or
          // numeric strings.
          m_NcmbWeathers.Add(new NCMBWeather(
          System.Convert.ToInt32(objList[i]["01_Weather"]),
          System.Convert.ToInt32(objList[i]["02_Month"]),
          System.Convert.ToInt32(objList[i]["03_Day"]),
          System.Convert.ToInt32(objList[i]["04_Hour_Start"]),
          System.Convert.ToInt32(objList[i]["05_Hour_End"])
          ));
        }
      }
    });
  }


  /// <summary>
  /// _prefectureNum is a raw sheet index and _month runs from 1 to 12; values out of range throw
  /// from the list indexing.
  /// </summary>
  public double GetPrefectureAverageTemperature(int _prefectureNum, int _month) {
    double val = new double();

    //月は0～11
    int month = _month - 1;

    val = m_WeatherData.sheets[_prefectureNum].list[month].Temperature;

    return val;
  }

  public double GetPrefectureAverageTemperature(Prefecture _prefecture, int _month) {
    double val = new double();
    //Prefectureはint変換。Intからの配列場所
    int prefectureNum = (int)_prefecture;
    //月は0～11
    int month = _month - 1;

    val = m_WeatherData.sheets[prefectureNum].list[month].Temperature;

    return val;
  }

  /// <summary>
  /// The hour offset uses _targetHour, not _dateTime.Hour, so a caller can ask for any hour of the
  /// given date. Example: a monthly average of 15.0 and an offset of -2.5 for the 10th at hour 6
  /// give 12.5.
  /// </summary>
  public double GetHourTemperature(Prefecture _prefecture, System.DateTime _dateTime, int _targetHour) {
    double val = new double();
    //Prefectureはint変換。Intからの配列場所
    int prefectureNum = (int)_prefecture;
    //月は0～11
    int month = _dateTime.Month - 1;
    //日は0～30
    int day = _dateTime.Day - 1;

    int hour = _dateTime.Hour;

    //平均気温で指定
    val = m_WeatherData.sheets[prefectureNum].list[month].Temperature;
    //指定日から補正
    val += m_TemperatureTable.sheets[day].list[_targetHour].Table;

    return val;
  }

  /// <summary>
  /// Gives the same result as GetHourTemperature with DateTime.Now and the current hour.
  /// </summary>
  public double GetNowTemperature(Prefecture _prefecture) {
    double val = new double();
    //Prefectureはint変換。Intからの配列場所
    int prefectureNum = (int)_prefecture;
    //月は0～11
    int month = System.DateTime.Now.Month - 1;
    //日は0～30
    int day = System.DateTime.Now.Day - 1;

    int hour = System.DateTime.Now.Hour;

    //平均気温で指定
    val = m_WeatherData.sheets[prefectureNum].list[month].Temperature;
    //指定日から補正
    val += m_TemperatureTable.sheets[day].list[hour].Table;

    return val;
  }

  /// <summary>
  /// Entry i is the temperature at hour i of today, so the list always holds 24 values.
  /// </summary>
  public List<double> GetToDayTemperatureList(Prefecture _prefecture) {
    List<double> hourList = new List<double>();
    for (int i = 0; i < 24; i++) {
      hourList.Add(GetHourTemperature(_prefecture, System.DateTime.Now, i));
    }

    return hourList;
  }

  /// <summary>
  /// Only the month and day of _dateTime matter here; its time of day is ignored.
  /// </summary>
  public List<double> GetTemperatureList(Prefecture _prefecture, System.DateTime _dateTime) {
    List<double> hourList = new List<double>();
    for (int i = 0; i < 24; i++) {
      hourList.Add(GetHourTemperature(_prefecture, _dateTime, i));
    }
    return hourList;
  }

  /// <summary>
  /// 天気判定のためのカウンター
  /// 県の番号+日数による在庫管理をして、276でループしてる感じ
  /// </summary>
  /// <param name="_prefecture"></param>
  /// <param name="_dateTime"></param>
  /// <returns></returns>
  int GetWeatherCounter(Prefecture _prefecture, System.DateTime _dateTime) {
    int weatherCounter;

    // Example: Tokyo (12) on the 15th at 10:00 gives 12 + 360 + 10 = 382, which reduces to 106.
    // The largest input, Okinawa on the 31st at 23:00, gives 813 and ends at 261, so results stay
    // within 0 to 275.
    weatherCounter = (int)_prefecture + (_dateTime.Day * 24) + _dateTime.Hour;

    // Repeated subtraction works as modulo 276 for these non-negative sums.
    while (weatherCounter >= 276) {
      weatherCounter -= 276;
    }

    return weatherCounter;
  }

  /// <summary>
  /// Returns true if any override matches. GetNCMBWeather(DateTime) repeats the same three tests to
  /// return the first match's weather, so the two methods must stay in step.
  /// </summary>
  bool CheckNCMBWeather(System.DateTime _dateTime) {
    if (m_NcmbWeathers.Count <= 0) {
      return false;
    }
    for (int i = 0; i < m_NcmbWeathers.Count; i++) {
      //01 月の確認
      if (_dateTime.Month != m_NcmbWeathers[i].month) {
        continue;
      }
      //02 日の確認
      if (_dateTime.Day != m_NcmbWeathers[i].day) {
        continue;
      }
      //03 時間の確認
      if (_dateTime.Hour < m_NcmbWeathers[i].startTime || _dateTime.Hour > m_NcmbWeathers[i].endTime) {
        continue;
      }

      // Hours are inclusive at both ends, so startTime 9 and endTime 12 match 9:00 through 12:59.
      return true;
    }

    return false;
  }

  Weather GetNCMBWeather(System.DateTime _dateTime) {
    for (int i = 0; i < m_NcmbWeathers.Count; i++) {
      //01 月の確認
      if (_dateTime.Month != m_NcmbWeathers[i].month) {
        continue;
      }
      //02 日の確認
      if (_dateTime.Day != m_NcmbWeathers[i].day) {
        continue;
      }
      //03 時間の確認
      if (_dateTime.Hour < m_NcmbWeathers[i].startTime || _dateTime.Hour > m_NcmbWeathers[i].endTime) {
        continue;
      }

      return m_NcmbWeathers[i].weather;
    }

    // Reached only when no row matches; GetWeather calls this method only after CheckNCMBWeather
    // has found one.
    return Weather.Sun;
  }

  Weather GetWeather(double _temperature, int _weatherCounter, System.DateTime _dateTime) {
    Weather val = Weather.Sun;

    bool canRain = false;

    // An override wins over everything below, including the rain-to-snow conversion.
    if (CheckNCMBWeather(_dateTime)) {
      val = GetNCMBWeather(_dateTime);
      Debug.Log("NCMBより指定した天気" + val.ToString() + "に変更します");

      return val;
    }

    //天気のカウンターを利用する
    //正確に何時に何があるのか、常時作成が可能
    for (int i = 0; i < m_WeatherCounterTable.sheets[0].list.Count; i++) {
      // Only sheet 0 is consulted. Rows are tested in order and the first with StartDuration <=
      // counter < EndDuration wins; if none matches, the result stays Sun.
      if (m_WeatherCounterTable.sheets[0].list[i].StartDuration <= _weatherCounter
        && m_WeatherCounterTable.sheets[0].list[i].EndDuration > _weatherCounter
        ) {
        // The cell text must match a Weather member name exactly, or Enum.Parse throws.
        Weather weatherName = (Weather)System.Enum.Parse(typeof(Weather), m_WeatherCounterTable.sheets[0].list[i].Weather);
        val = weatherName;
        // Only a rainy step can turn into heavy rain or snow below.
        canRain = val == Weather.Rain;

        break;
      }
    }

    //奇数の日である。ハーベイの称号による猛攻
    if (_dateTime.Day % 2 == 1 && canRain) {
      // Only rain on an odd day of the month (1st, 3rd, and so on up to the 31st) becomes
      // HarvyRain.
      val = Weather.HarvyRain;
    }

    //温度による判定
    if (_temperature <= 3 && canRain) {
      // Checked after the odd-day rule and returned directly, so snow takes precedence. Example:
      // rain on the 15th at 2 degrees gives Snow, at 10 degrees HarvyRain, and rain on the 14th at
      // 10 degrees stays Rain.
      return Weather.Snow;
    }

    return val;
  }

  /// <summary>
  /// プレイヤーのいる地域の、現在の天気を返す
  /// </summary>
  /// <param name="_prefecture"></param>
  /// <returns></returns>
  public Weather GetNowWeather(Prefecture _prefecture) {
    Weather val = Weather.Sun;

    //現在の日時
    System.DateTime date = System.DateTime.Now;
    //現在の時点での気温
    double temperature = GetNowTemperature(_prefecture);
    //現在の時点での天気変化カウンター
    int weatherCounter = GetWeatherCounter(_prefecture, date);

    //特異ケース以外もろもろの検証をして天気を決める
    val = GetWeather(temperature, weatherCounter, date);

    return val;
  }

  /// <summary>
  /// Same pipeline as GetNowWeather with a caller-chosen time; the temperature uses the hour of
  /// _dateTime.
  /// </summary>
  public Weather GetTargetWeather(Prefecture _prefecture, System.DateTime _dateTime) {
    Weather val = Weather.Sun;

    //指定の日時
    System.DateTime date = _dateTime;
    //指定の時点での気温
    double temperature = GetHourTemperature(_prefecture, date, date.Hour);
    //指定の時点での天気変化カウンター
    int weatherCounter = GetWeatherCounter(_prefecture, date);

    //特異ケース以外もろもろの検証をして天気を決める
    val = GetWeather(temperature, weatherCounter, date);

    return val;
  }

  public List<Weather> GetTodayWeatherList(Prefecture _prefecture) {
    List<Weather> list = new List<Weather>();

    System.DateTime nowTime = System.DateTime.Now;

    for (int i = 0; i < 24; i++) {
      // Each hour is rebuilt from today's date with zero minutes and seconds, so the override and
      // counter lookups see exactly hour i.
      System.DateTime date = new System.DateTime(nowTime.Year, nowTime.Month, nowTime.Day, i, 0, 0);
      double temperature = GetHourTemperature(_prefecture, date, i);
      int weatherCounter = GetWeatherCounter(_prefecture, date);
      Weather val = GetWeather(temperature, weatherCounter, date);
      list.Add(val);
    }

    return list;
  }

  public List<Weather> GetWeatherList(Prefecture _prefecture, System.DateTime _dateTime) {
    List<Weather> list = new List<Weather>();

    // Only the year, month and day of _dateTime are used; its time of day is ignored.
    System.DateTime nowTime = _dateTime;

    for (int i = 0; i < 24; i++) {
      System.DateTime date = new System.DateTime(nowTime.Year, nowTime.Month, nowTime.Day, i, 0, 0);
      double temperature = GetHourTemperature(_prefecture, date, i);
      int weatherCounter = GetWeatherCounter(_prefecture, date);
      Weather val = GetWeather(temperature, weatherCounter, date);
      list.Add(val);
    }

    return list;
  }
}
