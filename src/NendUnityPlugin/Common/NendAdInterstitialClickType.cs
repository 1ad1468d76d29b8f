namespace NendUnityPlugin.Common
{
    /// <summary>
    /// プレミアムビデオインタースティシャルのクリックタイプ
    /// </summary>
    public enum NendAdInterstitialClickType
    {
        /// <summary>
        /// Implicit values: DOWNLOAD 0, CLOSE 1, INFORMATION 2. Reordering changes them.
        /// </summary>
        DOWNLOAD,    // ダウンロードクリック
        CLOSE,       // クローズボタンクリック
        INFORMATION, // 詳細情報アイコンクリック
    }
}
