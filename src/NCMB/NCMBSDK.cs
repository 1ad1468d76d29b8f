namespace NCMB
{
    /// <summary>
    /// 操作の完了を知らせるためのコールバック。
    /// </summary>
    public delegate void NCMBCallback(NCMBException error);

    /// <summary>
    ///  操作の完了を知らせるための、該当件数のあるコールバック。
    /// </summary>
    public delegate void NCMBCountCallback(int count, NCMBException error);

    /// <summary>
    ///  操作の完了を知らせるための、スクリプトのレスポンスをバイト配列で返すコールバック
    /// </summary>

    public delegate void NCMBExecuteScriptCallback(byte[] data, NCMBException error);

    /// <summary>
    ///  操作の完了を知らせるための、該当データのあるコールバック。
    /// </summary>    
    public delegate void NCMBGetCallback<T>(T obj, NCMBException error);

    /// <summary>
    ///  操作の完了を知らせるための、該当ファイルのあるコールバック。
    /// </summary>    
    public delegate void NCMBGetFileCallback(byte[] data, NCMBException error);

    /// <summary>
    /// ユーザー認証用のトークンを取得させるためのコールバック。
    /// </summary>
    public delegate void NCMBGetTokenCallback(string token, NCMBException error);

    /// <summary>
    /// 操作の完了を知らせるための、該当データの配列のあるコールバック。
    /// </summary>
    public delegate void NCMBQueryCallback<T>(System.Collections.Generic.List<T> objects, NCMBException error);
}
