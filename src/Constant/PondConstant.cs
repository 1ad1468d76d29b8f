/*
 * Gathers the constants for the pond feature. These are storage keys for usage counters, water and
 * trap values, two integer caps, a sprite folder prefix, and the NCMB POND class and column names
 * used for pond search. Every member is const, so each value is copied into the calling code when
 * it is compiled, and code that reads a changed value must be rebuilt to see it.
 */
namespace Constant
{
    /// <summary>
    /// Static class with only const members, so nothing needs to be created or set up before a
    /// value is read.
    /// </summary>
    public static class PondConstant
    {
        public const string BIGPONDSET_PASS = "BIGPONDSET";

        /// <summary>
        /// These values are lower-case, unlike the upper-case keys below, so any string comparison
        /// against them must match this exact case.
        /// </summary>
        public const string POND_START = "start";

        public const string POND_PROGRESS = "progress";

        //池に入って簡単な化学変化を行うバッテリーの使用個数
        public const string USED_BATTERY = "USED_BATTERY";

        //抜き取りの用紙を使用した回数
        public const string USED_PULLOUT = "USED_PULLOUT";

        //ブーストの使用回数回数
        public const string USED_BOOST = "USED_BOOST";

        //お水の量
        public const string POND_AMOUNT_WATER = "AMOUNT_WATER";

        //池から抜き取りの用紙を取る際に参考にする池の要素
        public const string POND_PULLOUT = "POND_PULLOUT";

        //トラップの初期容量
        public const string TRAP_TOTAL_POWER = "TRAP_TOTAL_POWER";

        //トラップの生存日数
        public const string TRAP_ENDURANCE_TIME = "TRAP_ENDURANCE_TIME";

        //トラップのキャップのデフォルト値
        public const int TRAP_DEFAULT_MAX_CAP = 2;

        //トラップの容量の最大値
        public const string TRAP_MAX_CAP = "TRAP_MAX_CAP";

        //既にトラップをおいた個数
        public const string TRAP_COUNT = "TRAP_COUNT";

        //一つの池におくことができるバッテリーの個数
        public const int SET_MAX_BATTERY = 2;

        //池のスプライトパス
        public const string POND_SPRITE_KEY = "Sprites/Ponds/";

        public const string POND_PUSH_ID = "PUSHID";

        //池にスワイプした日時を記録するPlayerPrefsのKey
        public const string POND_LAST_SAVE = "PONDLAST";

        //-------------------------------------- 池サーチ用 --------------------------------- //

        //池のアクセスキー
        public const string NCMB_POND_ACCESS_KEY = "POND";

        // IDカラム
        public const string NCMB_POND_ID_KEY = "ID";

        // IDナンバーカラム
        public const string NCMB_POND_IDNUMBER_KEY = "IDNumber";

        // 経度カラム
        public const string NCMB_POND_LONGITUDE = "Longitude";

        // 緯度カラム
        public const string NCMB_POND_LATITUDE = "Latitude";

        // 位置カラム
        public const string NCMB_POND_LOCATION = "Location";

        // 画面位置X
        public const string NCMB_POND_POSITION_X = "Position_X";

        // 画面位置Y
        public const string NCMB_POND_POSITION_Y = "Position_Y";

        // 名前カラム
        public const string NCMB_POND_NAME_KEY = "Name";

        // 池画像
        public const string NCMB_POND_IMAGE_KEY = "PondImage";

        /// <summary>
        /// Not grouped with the NCMB column names above; nothing shown here ties it to the POND
        /// class.
        /// </summary>
        public const string POND_UNLOCK_KEY = "UNLOCK";

    }
}
