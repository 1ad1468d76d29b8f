/*
 * Save file name plus query pieces: the start of a tag query, then a settings suffix that opens
 * with an ampersand.
 */
namespace Constant
{
    //§ìÒŒû‚¡‚ÄêŒ€“Ù¯Ù‚ª“\‚Á‚Ä‚ ‚éWeb‚ÉYAMLƒtƒ@ƒCƒ‹‚ğ•Ï•C
    public static class ES2Constant
    {
        public const string PASS = "&encrypt=true&encryptiontype=obfuscate&password=YOUR_PASSWORD";
        public const string FILE_PASS = "SData?tag=";
        public const string FILE_NAME = "SData";
    }
}
