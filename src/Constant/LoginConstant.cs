/*
 * Keys for the last login time, the login count and the diary count.
 */
namespace Constant
{
    public static class LoginConstant
    {
        public const string LOGIN_TIME      = "LOGIN_TIME"      ;
        public const string LOGIN_COUNT     = "LOGIN_COUNT"     ;
        public const string DIARY_COUNT     = "DIARY_COUNT" ;

    }
}
