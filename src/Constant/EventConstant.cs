/*
 * Names the class names, column keys and fetch limits for event data: monthly and month-head
 * records, on-air records, appearance settings, weekly settings, weekly rewards and mass
 * generation. The weekly and mass-generation column keys carry numeric prefixes that match the
 * order listed at the top. Each table's ORDER key reuses its first column, so sorting by ORDER
 * follows that numbering.
 */
namespace Constant
{
    public static class EventConstant
    {
        //•À‚Ñ‡
        // 01_EVENTTYPE
        // 02_EVENTTITLE
        // 03_EVENTACTIVE
        // 04_EVENTPOND
        // 01_REWARDNUMBER
        // 02_REWARDTYPE
        // 03_REWARDTYPENUMBER
        // 04_REWARDCOUNT
        // 05_EVENTPOINT
        // 06_REWARDCAPTURETYPENUMBER
        // 01_PONDID
        // 02_CREATURE 

        //ß¾ÆØß
        public const string MONTHLY_CLASS = "MONTHLY";
        /// <summary>
        /// Every fetch limit in this class is 1.
        /// </summary>
        public const int MONTHLY_FETCH_LIMIT = 1; 
        public const string MONTHLY_COUNT = "MONTHLY_COUNT";
        

        //ß¾ÆØßîÊŞ°    †CheckÇ‰Ÿá2019/9/5 ß¼Ø­
        public const string MONTH_HEAD_CLASS = "MONTHHEAD";
        public const int MONTH_HEAD_FETCH_LIMIT = 1;
        /// <summary>
        /// The key spelling MONTHLY_HEAD_COUNT differs from the MONTHHEAD class name, so the two
        /// cannot be built from each other.
        /// </summary>
        public const string MONTHLY_HEAD_COUNT = "MONTHLY_HEAD_COUNT";

        //‰†‚¥‚É‚æÊŞ°
        public const string ONAIR_CLASS = "ONAIR";
        public const int ONAIR_FETCH_LIMIT = 1;
        public const string ONAIR_COUNT = "ONAIR_COUNT";

        //Ê³ŞÍÞÕÄåÂÑ‚ª‚é²İ×²ÄŞÌßÄŞ®¨
        public const string EVENT_NUMBER = "Number";               //ì¬‰ñ”
        public const string EVENT_TARGET = "Target";               //ì¬‰ñ”‚ªÚ°¹¸ÙÌßÀŞÚ°ÓÄŞ°üøÓİ½ł‚é‚©Šm”F‚·‚é’l
        public const string EVENT_CAPTURELIMIT = "CaptureLimit";   //¯İÀŞ¼®İáİÂŞ½B‚ê‚é‰ñ”Œ÷‚©‚ê‚é‰ñ”
        
        //ĞÅİÄÌßEventŞƒIí—İ

        //‚±‚±‚Íì•¨ŒŸØ¸Ø‚ÌƒpƒXiResources‚É‚·‚é‚©...)
        public const string EVENT_APPEARANCE_PASS = "FrickObject/";
        /// <summary>
        /// Appearance columns have no numeric prefix, unlike the weekly tables below.
        /// </summary>
        public const string EVENT_APPEARANCE_CLASS = "APPEARANCE";
        //‘S•”‚Å5‚Â‚ ‚é‚Ì‚ÅACLASS‚É‚µ‚Ä3ƒJƒ‰ƒ€Œ³
        public const string EVENT_APPEARANCE_ORDER = "NUMBER";      //²İÀŞ¼®İÌŞ¼­Ù
        public const int EVENT_APPEARANCE_LIMIT = 1;        
        public const string EVENT_APPEARANCE_STAGE = "STAGE";       //ÊŞØÈŞŠÔ
        public const string EVENT_APPEARANCE_CAPTURE = "CAPTURE";   //²İÀŞ¼®İÂŞ½ˆ—‚É‚¸
        public const string EVENT_APPEARANCE_PERCENT = "PERCENT";   //‘S‘OÊŞŸÆÙˆø‚«‚Ìä—¦ŠÛ‚Ì¾³İÄÜâ

        public const string EVENT_WEEKLYSETTING = "EVENTSETTING";
        /// <summary>
        /// ORDER and EVENTTYPE hold the same string, so ordering runs on the event type column.
        /// </summary>
        public const string EVENT_WEEKLYSETTING_ORDER = "01_EVENTTYPE";
        public const string EVENT_WEEKLYSETTING_EVENTTYPE = "01_EVENTTYPE";
        public const string EVENT_WEEKLYSETTING_EVENTTITLE = "02_EVENTTITLE";
        public const string EVENT_WEEKLYSETTING_EVENTACTIVE = "03_EVENTACTIVE";
        public const string EVENT_WEEKLYSETTING_EVENTPOND = "04_EVENTPOND";

        public const string EVENT_WEEKLYREWARD = "EVENTREWARD";
        /// <summary>
        /// Likewise, ordering rewards runs on the reward number column.
        /// </summary>
        public const string EVENT_WEEKLYREWARD_ORDER = "01_REWARDNUMBER"; 
        public const string EVENT_WEEKLYREWARD_REWARDNUMBER = "01_REWARDNUMBER"; 
        public const string EVENT_WEEKLYREWARD_REWARDTYPE = "02_REWARDTYPE";
        public const string EVENT_WEEKLYREWARD_REWARDTYPENUMBER = "03_REWARDTYPENUMBER";
        public const string EVENT_WEEKLYREWARD_REWARDCOUNT = "04_REWARDCOUNT";
        public const string EVENT_WEEKLYREWARD_EVENTPOINT = "05_EVENTPOINT";
        public const string EVENT_WEEKLYREWARD_REWARDCAPTURETYPENUMBER = "06_REWARDCAPTURETYPENUMBER";

        /// <summary>
        /// Mass generation has two columns: pond id first, then creature.
        /// </summary>
        public const string EVENT_MASSGENERATION = "MASSGENERATION";
        public const string EVENT_MASSGENERATION_PONDID = "01_PONDID";
        public const string EVENT_MASSGENERATION_CREATURE = "02_CREATURE";
    }
}
