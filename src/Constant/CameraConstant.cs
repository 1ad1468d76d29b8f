/*
 * Holds the screenshot path name and the screenshot cap of 40.
 */
namespace Constant
{
    public static class CameraConstant
    {
        //pass
        public const string LAST_SCREENSHOT_PASS = "ScreenShot";

        //‚±‚±CameraManager‚Æ“¯‚¶
        public const int SCREENSHOT_MAXCAP = 40;
    }
}
