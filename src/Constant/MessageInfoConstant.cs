/*
 * Class name and column keys for message records, with columns numbered 01 to 06 in order.
 */
namespace Constant
{
    //Ç±Ìß¯¾°â†FÈÀŞµÌŞØ‚É‚·‚é“üŠîŠà¿H
    public static class MessageInfoConstant
    {
        public const string MESSAGEINFO_CLASS = "MESSAGEINFO";
        public const string MESSAGEINFO_MESSAGENUMBER = "01_MESSAGENUMBER";
        public const string MESSAGEINFO_TITLE = "02_MESSAGETITLE";
        public const string MESSAGEINFO_MESSAGE = "03_MESSAGE";
        public const string MESSAGEINFO_REWARDTYPE = "04_REWARDTYPE";
        public const string MESSAGEINFO_REWARDCOUNT = "05_REWARDCOUNT";
        public const string MESSAGEINFO_MESSAGEACTIVE = "06_MESSAGEACTIVE";
        /// <summary>
        /// GETREWARD has no numeric prefix, so it sits outside the numbered column set.
        /// </summary>
        public const string MESSAGEINFO_GETREWARD = "GETREWARD";
    }
}
