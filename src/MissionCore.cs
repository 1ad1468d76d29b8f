/*
 * Keeps up to three daily mission slots (0 to 2) in ES2 save data, one tag per field, with the
 * slot number appended to each tag name and SAVE_OPTION after it. SetDairyMission() uses
 * CheckMission to find empty slots. It then picks distinct targets from CollectionCore and writes
 * each new slot through the three-argument overload. GetMission reads a slot back and
 * UpdateMission advances its count. A separate reward flag per slot is created on first query and
 * set or deleted on its own, so it is independent of the mission tags.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// ミッションクラス
/// </summary>
public class MissionCore : SingletonMonoBehaviour<MissionCore>
{
    /// <summary>セーブデータの暗号化設定</summary>
    private const string SAVE_OPTION = "&encrypt=true&encryptiontype=obfuscate&password=PASSWORD_PLACEHOLDER";

    /// <summary>
    /// ミッションデータ
    /// </summary>
    [Serializable]
    public class MissionData
    {
        /// <summary>どの枠のミッションか判断する番号</summary>
        public int missionNumber;
        /// <summary>捕まえるターゲット</summary>
        public string missionTarget;
        /// <summary>捕まえたターゲットの数</summary>
        public int missionCount;
        /// <summary>捕まえるターゲットの上限</summary>
        public int missionCountLimit;
        /// <summary>達成ポイント</summary>
        public string missionCountPass;
        /// <summary>達成報酬</summary>
        public string missionIncentive;
        /// <summary>達成報酬のタイプナンバー</summary>
        public int missionIncentiveTypeNumber;
        /// <summary>達成報酬の数</summary>
        public int missionIncentiveCount;
        /// <summary>報酬のレア</summary>
        public int missionIncentiveCaptureTypeNumber;
        /// <summary>
        /// ミッション情報のコンストラクタ。
        /// </summary>
        /// <param name="_num"></param>
        /// <param name="_target"></param>
        /// <param name="_count"></param>
        /// <param name="_countlimit"></param>
        /// <param name="_countPass"></param>
        /// <param name="_incentive"></param>
        /// <param name="_incentiveTypeNum"></param>
        /// <param name="_incentiveCount"></param>
        public MissionData(int _num, string _target, int _count, int _countlimit, string _countPass, string _incentive, int _incentiveTypeNum, int _incentiveCount, int _incentiveCaptureTypeNum)
        {
            missionNumber = _num;
            missionTarget = _target;
            missionCount = _count;
            missionCountLimit = _countlimit;
            missionCountPass = _countPass;
            missionIncentive = _incentive;
            missionIncentiveTypeNumber = _incentiveTypeNum;
            missionIncentiveCount = _incentiveCount;
            missionIncentiveCaptureTypeNumber = _incentiveCaptureTypeNum;
        }
        /// <summary>
        /// カウント数の設定
        /// </summary>
        /// <param name="_count"></param>
        public void SetMissionCount(int _count)
        {
            // Changes only this in-memory copy; nothing is saved, so the stored count is
            // unaffected.
            missionCount = _count;
        }
    }
    /// <summary> ミッションの種類 </summary>
    public enum MissionType
    {
        /// <summary>
        /// Capture has the underlying value 0, which is the value the three-argument
        /// SetDairyMission writes to MISSION_TYPE.
        /// </summary>
        Capture,
        PullOutPond,
    }
    protected override void Init()
    {
    }

    /// <summary>
    /// 毎日夜に更新されるミッションリストの生成
    /// </summary>
    public void SetDairyMission()
    {
        // setMission collects the empty slot indices that need a new mission. dubTarget collects
        // the targets of occupied slots so they are not picked again.
        List<int> setMission = new List<int>();
        List<string> dubTarget = new List<string>();
        for (int i = 0; i < 3; i++)
        {
            if (CheckMission(i))
            {
                Debug.Log(i + "番ミッションが存在します");
                dubTarget.Add(GetMission(i).missionTarget);
            }
            else
            {
                setMission.Add(i);
                Debug.Log(i+"番にミッションを作成します");
            }
        }
        // If all three slots already exist, no candidates are fetched and nothing is written.
        if (setMission.Count <= 0)
        {
            Debug.Log("全てのミッション枠が埋まっています");
            return;
        }
        List<string> selectTarget = SingletonMonoBehaviour<CollectionCore>.Instance.GetAllCollectionDataName();
        for(int i = 0; i < selectTarget.Count; i++)
        {
            for(int j= 0; j< dubTarget.Count; j++)
            {
                if(selectTarget[i] == dubTarget[j])
                {
                    // After RemoveAt, the next element shifts into index i, so i-- makes the loop
                    // check it. The break stops the inner loop because one match is enough to drop
                    // the name.
                    selectTarget.RemoveAt(i);
                    i--;
                    break;
                }
            }
        }
        for (int i = 0; i < selectTarget.Count; i++)
        {
            // Also drops names whose total count from CollectionCore is 0, using the same
            // decrement-after-remove pattern.
            if(SingletonMonoBehaviour<CollectionCore>.Instance.GetCreatureTotalCount(selectTarget[i]) == 0)
            {
                selectTarget.RemoveAt(i);
                i--;
            }
        }
        // With fewer than three candidates, the list is replaced by three fixed names, so the
        // draws below always have at least three to choose from. Example: two free slots and one
        // candidate left leads to the fixed list.
        if (selectTarget.Count < 3)
        {
            selectTarget.Clear();
            selectTarget.Add("AL007");
            selectTarget.Add("NA009");
            selectTarget.Add("AL011");
        }
        List<string> selectedTarget = new List<string>();
        // Makes one draw per empty slot without replacement; Random.Range with int arguments
        // excludes the upper bound. Example: free slots {1,2} and candidates {A,B,C,D}: a draw of
        // 2 takes C, then the next draw picks from {A,B,D}.
        for(int i = 0; i < setMission.Count; i++)
        {
            int num = UnityEngine.Random.Range(0, selectTarget.Count);
            selectedTarget.Add(selectTarget[num]);
            selectTarget.RemoveAt(num);
        }
        for(int i = 0; i < setMission.Count; i++)
        {
            // Each new mission gets a count limit of 10, paired in order with the drawn targets.
            SetDairyMission(setMission[i], selectedTarget[i], 10);
        }
    }
    public void DeleateMission(int _missionNumber)
    {
        // Removes only the slot-number tag. CheckMission then reports the slot as empty, so the
        // next SetDairyMission refills it. The other tags stay until they are overwritten.
        ES2.Delete("SData?tag=MISSON_NUMBER" + _missionNumber + SAVE_OPTION);
    }
    /// <summary>
    /// ミッション作成
    /// </summary>
    /// <param name="_missionNumber"></param>
    /// <param name="_missionTarget"></param>
    /// <param name="_missionCountLimit"></param>
    public void SetDairyMission(int _missionNumber, string _missionTarget,int _missionCountLimit)
    {
        Debug.Log(_missionNumber + "番にミッションを設定しました");
        Debug.Log(_missionTarget + "をターゲットに設定しました");
        Debug.Log(_missionCountLimit + "を上限に設定しました");
        // Writes all five tags for the slot. The type is always 0 and the progress count is reset
        // to 0. The number tag is the one CheckMission tests for.
        ES2.Save<int>(_missionNumber, "SData?tag=MISSON_NUMBER" + _missionNumber + SAVE_OPTION);
        ES2.Save<int>(0, "SData?tag=MISSION_TYPE" + _missionNumber + SAVE_OPTION);
        ES2.Save<string>(_missionTarget, "SData?tag=MISSION_TARGET" + _missionNumber + SAVE_OPTION);
        ES2.Save<int>(0, "SData?tag=MISSION_COUNT" + _missionNumber + SAVE_OPTION);
        ES2.Save<int>(_missionCountLimit, "SData?tag=MISSION_COUNT_LIMIT" + _missionNumber + SAVE_OPTION);
    }
    public bool IsGetMission(int _missionNumber)
    {
        // Creates the flag as false the first time a slot is asked about, so the Load below always
        // finds a value.
        if (!ES2.Exists("SData?tag=MISSION_ISGETREWARD" + _missionNumber + SAVE_OPTION))
        {
            ES2.Save<bool>(false, "SData?tag=MISSION_ISGETREWARD" + _missionNumber + SAVE_OPTION);
        }
        return ES2.Load<bool>("SData?tag=MISSION_ISGETREWARD" + _missionNumber + SAVE_OPTION);
    }
    public void SetIsGetMission(int _missionNumber)
    {
        // Marks the reward as taken. DeleateMissionReward removes the tag, so the next
        // IsGetMission recreates it as false.
        ES2.Save<bool>(true, "SData?tag=MISSION_ISGETREWARD" + _missionNumber + SAVE_OPTION);
    }
    /// <summary>
    /// ミッション報酬受け取りフラグの削除
    /// </summary>
    /// <param name="_missionNumber"></param>
    public void DeleateMissionReward(int _missionNumber)
    {
        ES2.Delete("SData?tag=MISSION_ISGETREWARD" + _missionNumber + SAVE_OPTION);
    }
    /// <summary>
    /// ミッション情報読み込み。ミッション情報を返してくれる
    /// </summary>
    /// <param name="_missionNumber"></param>
    /// <returns></returns>
    public MissionCore.MissionData GetMission(int _missionNumber)
    {
        // Default returned when any of the three read tags is missing; a missionNumber of -1 marks
        // that case.
        MissionCore.MissionData data = new MissionData(-1, "0", 0, 0, string.Empty, "Coin", 0, 100, 0);
        if (!ES2.Exists("SData?tag=MISSION_TARGET" + _missionNumber + SAVE_OPTION))
        {
            Debug.Log("対象のターゲットが見つかりませんでした");
            return data;
        }
        if (!ES2.Exists("SData?tag=MISSION_COUNT" + _missionNumber + SAVE_OPTION))
        {
            Debug.Log("対象のターゲット上限が見つかりませんでした");
            return data;
        }
        if (!ES2.Exists("SData?tag=MISSION_COUNT_LIMIT" + _missionNumber + SAVE_OPTION))
        {
            Debug.Log("対象のターゲット上限数が見つかりませんでした");
            return data;
        }

        // Only the target, count and limit come from save data. The pass and incentive fields get
        // fixed values, and the MISSION_TYPE tag is not read.
        data = new MissionData(
            _missionNumber,
            ES2.Load<string>("SData?tag=MISSION_TARGET" + _missionNumber + SAVE_OPTION),
            ES2.Load<int>("SData?tag=MISSION_COUNT" + _missionNumber + SAVE_OPTION),
            ES2.Load<int>("SData?tag=MISSION_COUNT_LIMIT" + _missionNumber + SAVE_OPTION),
            "MISSION_COUNT",
            "1",
            0,
            100,
            0
        );
        return data;
    }
    /// <summary>
    /// ミッションを更新し、何回個かにミッションを進める。ミッションの条件などは書いていません。
    /// </summary>
    /// <param name="_missionNumber"></param>
    /// <param name="_missionCount"></param>
    public void UpdateMission(int _missionNumber, int _missionCount)
    {
        // Loads without an Exists check, so the slot is expected to have been created by
        // SetDairyMission first.
        int countLimit = ES2.Load<int>("SData?tag=MISSION_COUNT_LIMIT" + _missionNumber + SAVE_OPTION);
        int nowCount = ES2.Load<int>("SData?tag=MISSION_COUNT" + _missionNumber + SAVE_OPTION);
        nowCount += _missionCount;
        // Caps progress at the limit. Example: limit 10, stored 8, adding 5 gives 13, which is
        // saved as 10. No lower bound is applied to negative amounts.
        if(nowCount > countLimit)
        {
            nowCount = countLimit;
        }
        ES2.Save<int>(nowCount, "SData?tag=MISSION_COUNT" + _missionNumber + SAVE_OPTION);
    }
    /// <summary>
    /// bool値でミッションが作られているかどうか調べてくれる。
    /// </summary>
    /// <param name="_missionNumber"></param>
    /// <returns></returns>
    public bool CheckMission(int _missionNumber)
    {
        // The tag spelled MISSON_NUMBER is the occupied-slot marker. It has to match the spelling
        // used in SetDairyMission and DeleateMission exactly.
        return ES2.Exists("SData?tag=MISSON_NUMBER" + _missionNumber + SAVE_OPTION);
    }
}
