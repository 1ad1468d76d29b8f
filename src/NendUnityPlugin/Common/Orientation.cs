/*
 * Selects horizontal or vertical ad display, or lets the image size decide when unspecified.
 */
namespace NendUnityPlugin.Common
{
    public enum Orientation
    {
        HORIZONTAL, // NendAdBannerView#GetAdView()：横表示, NendAdNativeClient#GetBitmap()：横表示
        VERTICAL, // NendAdBannerView#GetAdView()：縦表示, NendAdNativeClient#GetBitmap()：縦表示
        UNSPECIFIED, // 画像サイズから判断
    };
}
