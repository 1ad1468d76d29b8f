/*
 * Item keys: a cap of 100 items, four item-category keys, and field keys for name, power,
 * durability, endurance, used state and capture type.
 */
namespace Constant
{
    public static class ItemConstant
    {
        public const int ITEM_LIMIT = 100;
        /// <summary>
        /// Each category value equals its constant's name without the _PASS suffix.
        /// </summary>
        public const string BATTERY_PASS = "BATTERY";
        public const string PULLOUT_PASS = "PULLOUT";
        public const string CAPTURE_PASS = "CAPTURE";
        public const string BOOST_PASS = "BOOST";


        public const string ITEM_NAME = "NAME";
        public const string ITEM_POWER = "POWER";
        public const string ITEM_DURABILITY = "DURABILITY";
        public const string ITEM_ENDURANCE = "ENDURANCE";
        public const string ITEM_USED = "USED";

        //'19-6-9  ‘®«•ÏX—p‚ÌßÌŞÆ°¼®İ(jsomÌŞÀŞx“z—^‚Ì”»’è‚ÄŞB°½‚ğGet‚·‚éÛ‚É‚à“üê‚µ‚Ä‚¨‚«‚Ü‚µ‚½)
        public const string ITEM_CAPTURE_TYPE = "C_TYPE";
    }
}
