namespace NendUnityPlugin.AD.Native
{
    /// <summary>
    /// Implicit values from 0 in declaration order; add new members at the end to keep existing
    /// values.
    /// </summary>
    public enum AdvertisingExplicitly
    {
        PR, // PR
        Sponsored, // スポンサード
        AD, // AD
        Promotion, // プロモーション
    }
}
