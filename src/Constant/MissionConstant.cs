namespace Constant
{
    // 基本ゲームプレイ時のミッション関係
    public static class MissionConstant
    {
        //ミッション関係のキー達

        //ミッションの番号
        public const string MISSION_NUMBER = "MISSON_NUMBER";
        //ミッションの種類
        public const string MISSION_TYPE = "MISSION_TYPE";
        //ミッションの対象
        public const string MISSION_TARGET = "MISSION_TARGET";
        //ミッションの進行度
        public const string MISSION_COUNT = "MISSION_COUNT";
        //ミッションの上限
        public const string MISSION_COUNT_LIMIT = "MISSION_COUNT_LIMIT";



        //日記のミッション数
        public const int DAIRY_MISSION_NUMBER = 3;



        //ミッションの報酬ページで実行された時に
        //用意していた表記を達成度を元に変更するためのㇰラス

        //渡す報酬はなにが可能か
        public const string INCENTIVE = "Incentive";
        //報酬の対象
        public const string INCENTIVE_TYPE_NUMBER = "IncentiveTypeNumber";
        //報酬の渡す数
        public const string INCENTIVE_COUNT = "IncentiveCount";
        //報酬を受け取れているか
        public const string MISSION_ISGETREWARD = "MISSION_ISGETREWARD";
    }
}
