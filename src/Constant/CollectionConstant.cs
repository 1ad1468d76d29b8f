/*
 * Keys and path prefixes for collection unlocks, fish data, file access and seal records.
 */
namespace Constant
{
    // Collection‚Ågg‚¤èŒê
    public static class CollectionConstant
    {
        //Collection ƒAƒeƒ“ƒh—pƒLƒ‹ƒJƒEƒ“ƒ^[é•Ê
        public const string COLLECTION_UNLOCK = "COLLECTION_UNLOCK";
        /// <summary>
        /// Both path prefixes end in a slash, so a name can be appended with no separator.
        /// </summary>
        public const string COLLECTION_PASS = "COLLECTION/";
        
        /// <summary>
        /// Fixed count of collection kinds, here 5.
        /// </summary>
        public const int COLLECTION_NUMBEROFTYPE = 5; //¯•Ê‚Ìí—Ş”('19-4-19ß¼Ø­Âİ’Ç‰Á‚Åíœ)
        public const string FISHDATA_PASS = "FISHDATA/";
        // FileAccess
        public const string COLLECTION_ASSETBUNDLE_DATAPATH = "cd";

        // SealData
        // ‚±‚±key‚ÍTotalManager‚Ì‚à‚Ì‚Æ“¯ˆê
        public const string TOTAL_CREATURE = "TOTAL_COUNT";
        public const string MAX_SIZE = "MAX_SIZE";
        public const string MAX_WEIGHT = "MAX_WEIGHT";
    }
}
