namespace Constant
{
    /**
     * タイトル画面でデータベースと端末のビルト版の整合性をチェックに用いるConstant
     */ 
    public static class UpdateIndoConstant
    {
        // クラス名
        public const string UPDATEINFO_CLASS = "UPDATEINFO";

        /// デバイスの種類カラム
        public const string UPDATEINFO_DEVICE = "01_DEVICETYPE";

        // ビルド番号カラム
        public const string UPDATEINFO_BUILDNUMBER = "02_BUILDNUMBER";

        // ストアリンクカラム
        public const string UPDATEINFO_STORELINK = "03_STORELINK";
    }
}
