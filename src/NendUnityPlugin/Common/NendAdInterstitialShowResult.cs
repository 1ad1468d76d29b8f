namespace NendUnityPlugin.Common
{
    /// <summary>
    /// インタースティシャルの広告出稿失敗の原因を伝えるのに使われるENUMクラス
    /// </summary>
    public enum NendAdInterstitialShowResult
    {
        // 成功
        AD_SHOW_SUCCESS = 0,

        // 準備未完了
        AD_LOAD_INCOMPLETE,

        // リクエスト未完了
        AD_REQUEST_INCOMPLETE,

        // ダウンロード未完了
        AD_DOWNLOAD_INCOMPLETE,

        // 配信間隔未到達
        AD_FREQUENCY_NOT_RECHABLE,

        // 出稿済み
        AD_SHOW_ALREADY,

        // 表示不可
        AD_CANNOT_DISPLAY
    }
}
