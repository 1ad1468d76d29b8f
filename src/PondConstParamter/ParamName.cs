/*
 * Collects the property names passed to the shaders for the color mask, the pond surface, the
 * time-of-day sky gradient and wave pulling, plus folder prefixes for pond ambient audio. The
 * underscore-prefixed strings follow the Unity convention for shader property names. Each one must
 * match the property declared in its shader exactly, character for character, or a value set by
 * that name will not reach the shader. Every member is const, so renaming a shader property means
 * changing the string here and rebuilding the code that reads it.
 */
namespace PondConstParamter
{
    /**
     * カラーマスクが持つ引数名をまとめたクラス
     */ 
    public static class ColorMaskParamterName
    {
        //色
        public const string COLOR = "_MaskColor";

        //カラーマスクを表示するか
        public const string IS_COLOR_MASK = "_IsColorMask";

        //色相
        public const string H = "_Hue";

        //彩度
        public const string S = "_Sat";

        //輝度
        public const string V = "_Val";
    }

    /**
     * PondShaderが持つ引数名をまとめたクラス
     */ 
    public static class PondParamterName
    {
        public const string ADD_SCALE_MAGNI = "_AddScalingMagni";

        //Pivotの座標 X
        public const string PIVOT_X = "_Pivot_X";

        //Pivotの座標 Y
        public const string PIVOT_Y = "_Pivot_Y";

        //赤マスク
        public const string RED_MASK = "_MaskTexRed";

        //最大Scale
        public const string MAX_SCALE = "_MaxScale";

        //最小Scale
        public const string MIN_SCALE = "_MinScale";

        //サイン波の幅
        public const string SIN_WIDTH = "_SinWidth";

        //サイン波の時間
        public const string SIN_SPEED = "_SinSpeed";

        // サイン波を初期化するかどうかを判定する値
        public const string SIN_WAVE = "_SinWave";

        //左右に揺れる速度
        public const string SCALING_X = "_Scaling_X";

        //上下に揺れる速度
        public const string SCALING_Y = "_Scaling_Y";

    }

    /// <summary>
    /// Path prefixes for pond ambient sound clips, grouped by the source of the sound; a clip name
    /// is appended to form the full path.
    /// </summary>
    public static class SoundPathName
    {
        // 環境音のパスの基礎
        public const string BASE_PATH = "Audio/Pond/BASE/";

        // 鳥の鳴き声のパスの基礎
        public const string BIRD_PATH = "Audio/Pond/BIRD/";

        // 水の音のパスの基礎
        public const string WATER_PATH = "Audio/Pond/WATER/";

        //カエルの泣く環境音のパスの基礎
        public const string FLOG_PATH = "Audio/Pond/FLOG";

        //雨の降る環境音のパスの基礎
        public const string RAIN_PATH = "Audio/Pond/RAIN/";

        // 蝉の鳴き声の環境音のパスの基礎
        public const string CICADA_PATH = "Audio/Pond/CICADA";
    }

    /**
     * TimeSkyShaderが持つ引数名をまとめたクラス
     */
    public static class TimeSkyParameterName
    {
        //スタート色
        public const string GRADATION_START_COLOR = "_GraStartColor";

        //開始Y座標
        public const string GRADATION_START_POS_Y = "_GraStartPosY";

        //終了色
        public const string GRADATION_END_COLOR = "_GraEndColor";

        // 終了Y座標
        public const string GRADATION_END_POS_Y = "_GraEndPosY";
    }

    /**
     * WavePullShaderが持つ引数名をまとめたクラス
     */
    public static class WaveParamName
    {
        //波の強度
        public const string POWER = "_Power";

        //波の速度
        public const string SPEED = "_Speed";

        //Pivot座標
        public const string WAVE_PIVOT_X = "_WavePivot_X";

        /// <summary>
        /// Y component of the wave pivot, set together with WAVE_PIVOT_X above to place the point
        /// the wave spreads from.
        /// </summary>
        public const string WAVE_PIVOT_Y = "_WavePivot_Y";

        //X半径
        public const string WAVE_RADIUS_X = "_WaveRadius_X";

        //Y半径
        public const string WAVE_RADIUS_Y = "_WaveRadius_Y";

    }
}
