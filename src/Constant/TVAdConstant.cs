namespace Constant
{
    /**
     * TVのポスターを取得するのに使うNCMBで使われるConstant
     */ 
    public static class TVAdConstant
    {
        //クラスフィールド名
        public const string FETCH_CLASS_NAME = "ADVERTISEMENT";
        // 表示順カラム
        public const string ORDER_NAME = "Number";

        // 画像ファイル名のkey
        public const string FETCH_FILE_FIELD_NAME = "FileName";

        // 画像の詳細ページのURLのkey
        public const string FETCH_URL_FIELD_NAME = "URL";
    }
}
