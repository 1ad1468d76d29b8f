/*
 * Keys for per-player values: fish points, rank, sound and push settings, tutorial and policy
 * flags, boosts, extras and the pond holder.
 */
namespace Constant
{
    public static class PlayerConstant
    {
        public const string FISH_POINT = "FISH_POINT";
        public const string USER_RANK = "USER_RANK";
        /// <summary>
        /// Rank cap of 1000; this one is an int value, not a key like its neighbours.
        /// </summary>
        public const int USER_RANKLIMIT = 1000;
        public const string USER_BGM = "USER_BGM";
        public const string USER_SE = "USER_SE";
        public const string USER_VOICE = "USER_VOICE";
        public const string USER_PUSH = "USER_PUSH";
        /// <summary>
        /// Lookups use the string USER_FASE, not the constant's name.
        /// </summary>
        public const string USER_TUTORIAL = "USER_FASE";
        public const string USER_POLYCY = "USER_POLYCY";
        public const string USER_PONDBOOST = "USER_PONDBOOST";
        public const string USER_FRICKBOOST = "USER_FRICKBOOST";
        public const string USER_GACHABOOST = "USER_GACHABOOST";
        public const string USER_FRICKEXTRA = "USER_FRICKEXTRA";
        public const string USER_POND_HOLDER = "USER_POND_HOLDER";
    }
}
