/*
 * Holds the NCMB class name and column names used to fetch ranking rows, each with a name, fetch
 * name and divided score.
 */
namespace Constant
{
    public static class RankingConstant
    {
        //ランキング取得用のNCMBのアクセスキー
        public const string RANKING = "RANKING";

        // ユーザ名カラム
        public const string RANK_NAME = "NAME";

        // ユーザ名カラム
        public const string RANK_FETCH_NAME = "FETCH_NAME";

        // 点数
        public const string RANK_DIVIDE_SCORE = "DIVIDE_SCORE";
    }
}
