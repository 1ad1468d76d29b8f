/*
 * Holds weather values: a 24-hour cap, a counter cap, a snow temperature threshold, and the NCMB
 * WEATHER class with its numbered column names.
 */
namespace Constant
{
    public static class WeatherConstant
    {
        public const int HOUR_CAP = 24;

        public const int WEATHER_COUNTER_CAP = 276;

        public const double SNOW_TEMPERATURE = 3.0;

        // NCMB天気クラス名
        public const string NCMB_WEATHERCLASS = "WEATHER";

        /// 気象カラム名
        public const string NCMB_WEATHER = "01_Weather";

        // 月カラム名
        public const string NCMB_MONTH = "02_Month";
        // 日カラム名
        public const string NCMB_DAY = "03_Day";
        // 開始時間カラム名
        public const string NCMB_START_HOUR = "04_Hour_Start";
        // 終了時間カラム名
        public const string NCMB_END_HOUR = "05_Hour_End";
    }
}
