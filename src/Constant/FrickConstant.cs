/*
 * Tuning values for the flick play: capture area bounds, a creation cap of 25, a time limit of 45
 * and two further counts.
 */
namespace Constant
{
    public static class FrickConstant
    {    //capture‰æ–Ê‚Æ‚©‚Üİ(cromaŒ´‰¹‚ÆŠî–{ØÚİÄ‚¾‚©‚ç“ä‹P‚³‚É‚æ‚Á‚Ä”»’è‚É‚¨‚¯‚éˆÊ’u‚ª‚¸‚ê‚½‚ÌÎŞ°¶½İ)
        //–¢—ˆ“I‚É‚Ì²İÀŞ¼®İ¯İÊŞßŠĞØÀ‚ÌŠ„‡ˆÎŞ°¶½İ‚ğ¯İÀŞ¼®İ•Ê‚É•ÊÚîŞèíŞŞ³²İÀŞ¼®İ
        public const float CAPTURE_X_MAX = 2.5f;
        /// <summary>
        /// Pairs with CAPTURE_X_MAX to give a symmetric x range of width 5, from -2.5 to 2.5.
        /// </summary>
        public const float CAPTURE_X_MIN = -2.5f;

        //CaptureUpÌ¨ÌŞÙ‚É‚Í‚†‚è”»’è‚·‚é‚½‚ßA/2‚·‚ê‚Î‚à‚ÆÎŞ°¶½Ù‚ª‚·‚¢‚É‚ ‚é‚Ì‚Å‚Í
        //‚·‚­‚È‚­‚Æ‚à²İÀŞ¼®İ‚ª¯İÊŞßŠĞØÀ‘ŠˆÊ’uŒë·‚ª”ï‚µ‚Ä‚¢‚é‚ÌÎŞ°¶½İ‚Æ‚µ‚Âî¶ª¶ŞØ(‚Çê‚ñ‚¾ªÌŞ³)
        public const float CAPTURE_Y_MAX = 3.0f;
        /// <summary>
        /// The y range is also symmetric, from -3.0 to 3.0, so the capture area is 5 wide by 6
        /// tall.
        /// </summary>
        public const float CAPTURE_Y_MIN = -3.0f;
        //‚Ç‚¤‚µ‚Ä‚à’†‰›”‚ğ¯İÊŞßŠĞØÀ‚Ü‚Åƒ{ƒ^ƒ“‚ªˆÚ“®‚·‚é‚½‚ßAŸİÀŞ¼®İ‚·‚é

        //“G«‚É”ï‚µ‚Ä¶¬‚É‚æ‚Á‚Ä§ŒÀnÒ­³‚ş‚ª¶¬‚·‚é”‚È‚‚é‚©‚ç§ŒÀ‚ÉÏÂŞ°
        //¶¬”
        public const int CREATE_LIMIT = 25;    //‚¨‚æ‚»50‘Î150‚ÌŠ„‡Ì§ö°¸ÏÂŞ°

        // Ì§ö°¸‚ÌÄŞÌ×²İÊŞÛ¬“ó"ª°Ñ"‚Ì‚Æ‚«‚Ì–Úà‘¤²ÉÀÀŞ½‚ª‰“êŞ°ÌŞØ‚µ‚Ä‚¢‚é•b”(SSÜƒ‹‚¦óìˆ¬…45s‚ª–Úà‚¦)
        public const int FRICK_LIMIT_TIME = 45;
        
        //‚’í‚È‚çƒIƒuƒWƒFƒNƒg‚¾‚¯‚ÅƒƒWƒbƒNA‚±‚êµ³ª²İ½ŞÚ²İ“soXXŠÇ—‚É‚à‚Ş‚âªÌŞ³—p‚¾‚©‚ç”š‚³“™‚Ìß¾½Şğ‚Á‚Ä
        //ƒ‰ƒ“ƒ_ƒ€‚ÅŒˆ‚ß‚ç‚ê‚é‚Ì‚ÍA©‰ºó‚Å‚Í½Öİàª°Ñ‚Ì±ÌŞÙİ“I‚È‚à‚Ì‚¾‚©‚çAª°Ñ”­¶‚ÉÅ‘åü±‚È¼‹Ç‚Éƒsƒbƒ^ƒŠ‚É´µ‚½‚¢B
        //³ª²İ½ŞÚ²İ
        public const int CAPTURE_UPDOWN = 2;
        public const int RARE_CREATURE = 5;

        //Å‚Bù{ª²İ½Ş’Ç‰Á—p‚ÌŞÀŞÊŞ°“™‚ÍWEBŠÇ—‚©‚ç‚»‚Ì®‚ğA³ª²İ½Ş“à‚É–ß‚ª‚ç‚¹A½ËŞ±‚Å”äŠr‚·‚éS‚ÂÅ‰‚Ì®¯Ä°Ù“™‚Å³ª²İ½Ş©‘Ì‚ğˆ—•ª‹M‚·‚é‚æ‚¤ì‚é‚Ì‚àÚ¯Ä
    }
}
