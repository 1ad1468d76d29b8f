namespace NendUnityPlugin.Common
{
    /// <summary>
    /// インタースティシャルのリクエスト失敗の原因を伝えるのに使われるENUMクラス
    /// </summary>
    public enum NendAdInterstitialStatusCode
    {
        // リクエスト成功
        SUCCESS,

        // 不正なレスポンスタイプ
        INVALID_RESPONSE_TYPE,

        // 広告リクエスト失敗
        FAILED_AD_REQUEST,

        // 広告ダウンロード失敗
        FAILED_AD_DOWNLOAD,
    }
}
