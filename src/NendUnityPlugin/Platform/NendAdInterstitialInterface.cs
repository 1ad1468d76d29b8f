/*
 * Declares the calls each platform implementation must provide to load, show and dismiss
 * interstitial ads and to switch automatic reloading.
 */
namespace NendUnityPlugin.Platform
{
    /// <summary>
    /// Android/iOS側のコードの実装コードを連携させるためのインターフェース
    /// </summary>
    interface NendAdInterstitialInterface
    {
        // AndroidのAPIと一緒
        void LoadInterstitialAd(string apiKey, string spotId, bool isOutputLog);

        void ShowInterstitialAd(string spotId);

        void DismissInterstitialAd();

        void SetAutoReloadEnabled(bool enabled);
    }
}
