/*
 * Keys for a diary entry's comment text and its date-time value.
 */
namespace Constant
{
    public static class DiaryConstant
    {
        public const string COMMENT_KEY = "COMMENT";
        public const string DATETIME_KEY = "DATETIME";
    }
}
