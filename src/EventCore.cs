/*
 * Singleton that pulls event settings from NCMB and keeps them, together with locally saved
 * mission progress, for other game code. Start launches two independent paths. One is a callback
 * chain: the event setting, then rewards only if the event is active, then mass-generation data.
 * The other queues four NCMBCore fetches whose callbacks fill the monthly, month-head, on-air and
 * appearance lists. Mission progress is stored in ES2 under keys of the form "SData?tag=" + base
 * key + list index + m_CryptPass, and every method that reads, writes or deletes progress must
 * build that same string. Any failed direct query opens a system window whose callback returns to
 * the title.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using NCMB;

/// <summary>
/// Reached through SingletonMonoBehaviour&lt;EventCore&gt;.Instance; GetTypeToFetchData and
/// CheckEventMission read the mission lists through that instance rather than through this.
/// </summary>
public class EventCore : SingletonMonoBehaviour<EventCore>
{
    /// <summary>
    /// Suffix appended to every ES2 key this class builds. If it changes, previously saved counters
    /// are no longer found, and GetEventCount recreates them at 0.
    /// </summary>
    private const string m_CryptPass = "&encrypt=true&encryptiontype=obfuscate&password=YOUR_SAVE_PASSWORD";

    /// <summary>
    /// Holds only the last row returned from EVENTSETTING. Rows are sorted ascending by
    /// 01_EVENTTYPE and each one overwrites the last, so the row with the highest event type
    /// remains.
    /// </summary>
    public EventSetting m_EventSettingData;

    /// <summary>
    /// Holds only the last MASSGENERATION row, and is set only when the weekly chain reaches
    /// GetMassGenerationData.
    /// </summary>
    public MassGenerationEvent m_MassGenerationData;

    //==================  イベントごとの報酬(ランキング含む)  ==================
    public List<EventReward> m_EventRewardList = new List<EventReward>();

    //==================  月間ミッション  ==================
    public List<MissionCore.MissionData> m_MonthlyData = new List<MissionCore.MissionData>();

    //==================  月初ミッション  ==================
    public List<MissionCore.MissionData> m_MonthHeadData = new List<MissionCore.MissionData>();

    //==================  オンエアミッション  ==================
    public List<MissionCore.MissionData> m_OnAirData = new List<MissionCore.MissionData>();

    //==================  出現率変動情報  ==================
    public List<EventAppearanceRate> m_AppearanceData = new List<EventAppearanceRate>();


    /// <summary>
    /// Set by CheckAppearanceEvent to the very list object stored in the matching m_AppearanceData
    /// entry, not a copy.
    /// </summary>
    public List<FrickCore.FrickData> m_PassChangedFrickData = new List<FrickCore.FrickData>();

#region DATA_CLASS
    /// <summary>
    /// One event-setting row as read from the server.
    /// </summary>
    [Serializable]
    public class EventSetting
    {
        public string eventCode;

        public string eventName;

        public bool eventIsActive;

        /// <summary>
        /// Pond number, looked up as "PondData" + eventPond; 0 is treated as no pond, so no name
        /// lookup happens.
        /// </summary>
        public int eventPond;

        public EventSetting(string _code, string _name, bool _isactive, int _eventPond)
        {
            eventCode = _code;
            eventName = _name;
            eventIsActive = _isactive;
            eventPond = _eventPond;

        }


    }
    //==================  大量発生イベントデータ  ==================
    [Serializable]
    public class MassGenerationEvent
    {
        public string pondId;

        public string massGenerationCreature;

        public bool isEvent;

        /// <summary>
        /// isEvent depends on the pond id alone: exactly "0" means no mass-generation event, and
        /// any other value, such as "3", marks one.
        /// </summary>
        public MassGenerationEvent(string _code, string _name)
        {
            pondId = _code;
            massGenerationCreature = _name;
            if (_code != "0")
            {
                isEvent = true;
            }
            else
            {
                isEvent = false;
            }

        }


    }

    /*================================================
    *   イベントの報酬情報
    *   _number   : 報酬受け取りに必要な段階
    *   _type     : 報酬タイプ
    *   _typeN    : 報酬タイプに応じた番号 
    *   _count    : 報酬受け取り数
    *   
    *   報酬タイプ
    *   FishPoint : 0
    *   Diamond   : 1
    *   引き抜き道具 : 2
    *   捕獲アイテム : 3
    *   
    ================================================*/
    [Serializable]
    public class EventReward
    {
        public int rewardNumber;
        public string rewardType;
        public int rewardTypeNumber;
        /// <summary>
        /// Numeric CaptureItem.CaptureType value, converted to the enum in GetItemInfo.
        /// </summary>
        public int rewardCaptureTypeNumber;
        public int rewardCount;
        public int eventPoint;

        public EventReward(int _number, string _type, int _typeN, int _typeCapture, int _count, int _point)
        {
            rewardNumber = _number;
            rewardType = _type;
            rewardTypeNumber = _typeN;
            rewardCaptureTypeNumber = _typeCapture;
            rewardCount = _count;
            eventPoint = _point;
        }

        /// <summary>
        /// Matches the exact string, so values such as "01" or " 1" fall through to None rather
        /// than to an item type.
        /// </summary>
        public ItemCore.ItemType GetItemType()
        {
            switch (rewardType)
            {
                case "0":
                    return ItemCore.ItemType.FishPoint;
                case "1":
                    return ItemCore.ItemType.Diamond;
                case "2":
                    return ItemCore.ItemType.PullOut;
                case "3":
                    return ItemCore.ItemType.Capture;
                default :
                    return ItemCore.ItemType.None;

            }
        }

        /// <summary>
        /// Enum.ToObject does not reject numbers that have no named CaptureType member. The capture
        /// type is passed to ItemCore even for non-capture rewards.
        /// </summary>
        public ItemCore.ItemInfo GetItemInfo()
        {
            return (SingletonMonoBehaviour<ItemCore>.Instance.GetItemInfo(GetItemType(), rewardTypeNumber, (CaptureItem.CaptureType)Enum.ToObject(typeof(CaptureItem.CaptureType), rewardCaptureTypeNumber)));
        }
    }

    /*=================================================
    *   クリエイチャー出現率を変動させるオブジェクト
    *   _stageName : ステージ名
    *   stageFrickObject : STAGEの配置してあるクリエイチャー情報
    *   _fObjectPass : フリックするクリエイチャー
    *   _percent : フリックするクリエイチャーの数
    =================================================*/
    [Serializable]
    public class EventAppearanceRate
    {
        /// <summary>
        /// ステージ名
        /// </summary>
        public string stageName;

        /// <summary>
        /// ステージに置かれているクリエイチャー情報
        /// </summary>
        public List<FrickCore.FrickData> stageFrickObject = new List<FrickCore.FrickData>();

        /// <summary>
        /// ステージごとのクリエイチャー出現率情報
        /// </summary>
        /// <param name="_sName"></param>
        public EventAppearanceRate(string _sName)
        {
            stageName = _sName;
        }

        /// <summary>
        /// Pairs the two comma-separated lists by position: "A,B" with "30,70" adds FrickData(A,30)
        /// and FrickData(B,70). The percent list needs at least as many entries as the id list,
        /// each an integer, or the index or int.Parse throws. Extra percents are ignored, and
        /// entries accumulate across calls.
        /// </summary>
        public void AddEventAppearanceRate(string _fObjectPass, string _percent)
        {
            string[] _fobject = _fObjectPass.Split(',');
            string[] _pdata = _percent.Split(',');

            for (int i = 0; i < _fobject.Length; i++)
            {

                stageFrickObject.Add(new FrickCore.FrickData(_fobject[i], int.Parse(_pdata[i])));
            }

        }
    }
#endregion


    /// <summary>
    /// Selects the mission list that GetTypeToFetchData and CheckEventMission work on; None selects
    /// no list.
    /// </summary>
    public enum EventType
    {
        OnAir,
        MonthHead,
        Monthly,
        None
    }

    protected override void Init()
    {

    }

    /// <summary>
    /// Nothing orders the weekly chain relative to the queued mission fetches; their callbacks may
    /// finish in any order.
    /// </summary>
    private void Start()
    {
        GetWeeklyEventData();
        GetAllEventData();
    }

    #region DATA_FETCH
    /// <summary>
    /// Last link of the weekly chain, called only after the rewards load. It relies on
    /// m_EventSettingData having been set earlier in the chain, because it reads eventPond.
    /// </summary>
    private void GetMassGenerationData()
    {
        NCMBQuery<NCMBObject> query = new NCMBQuery<NCMBObject>("MASSGENERATION");

        query.FindAsync((List<NCMBObject> objList, NCMBException e) =>
        {
            if (e != null)
            {
                Debug.Log("取得失敗");
                // BackTitle is passed as the window's callback; the query is not retried.
                SingletonMonoBehaviour<UiCore>.Instance.SystemWindow(
                    "データが取得できませんでした。\nタイトルへ戻ります",
                    SingletonMonoBehaviour<SceneCore>.Instance.BackTitle
                );
            }
            else
            {
                Debug.Log("取得成功");
                for (int i = 0; i < objList.Count; i++)
                {
                    // Each row replaces the previous one, so with several rows only the last
                    // counts.
                    m_MassGenerationData = new MassGenerationEvent(
                        Convert.ToString(objList[i]["01_PONDID"]),
                        Convert.ToString(objList[i]["02_CREATURE"])
                        );

                }

                //届いたデータを精査して保存
                if (m_MassGenerationData.isEvent)
                {
                    Debug.Log("イベントが開催されています");
                    if (m_EventSettingData.eventPond != 0)
                    {
                        // Only logs: the pond key is built as "PondData" + pondId and the creature
                        // name comes from CollectionCore.
                        Debug.Log(SingletonMonoBehaviour<PondCore>.Instance.GetPondData("PondData" + m_MassGenerationData.pondId).name + "で" + SingletonMonoBehaviour<CollectionCore>.Instance.GetCollectionData(m_MassGenerationData.massGenerationCreature).collectionName + "が大量発生中!");
                    }
                }
                else
                {
                    Debug.Log("大量発生イベントは開催されていません");
                }
            }
        });
    }

    /// <summary>
    /// First link of the weekly chain. The ascending sort on 01_EVENTTYPE decides which row ends up
    /// in m_EventSettingData.
    /// </summary>
    private void GetWeeklyEventData()
    {
        NCMBQuery<NCMBObject> query = new NCMBQuery<NCMBObject>("EVENTSETTING");
        query.OrderByAscending("01_EVENTTYPE");

        query.FindAsync((List<NCMBObject> objList, NCMBException e) =>
        {
            if (e != null)
            {
                Debug.Log("取得失敗");
                SingletonMonoBehaviour<UiCore>.Instance.SystemWindow(
                    "データが取得できませんでした。\nタイトルへ戻ります",
                    SingletonMonoBehaviour<SceneCore>.Instance.BackTitle
                );
            }
            else
            {
                Debug.Log("取得成功");
                for (int i = 0; i < objList.Count; i++)
                {
                    m_EventSettingData = new EventSetting(
                        Convert.ToString(objList[i]["01_EVENTTYPE"]),
                        Convert.ToString(objList[i]["02_EVENTTITLE"]),
                        Convert.ToBoolean(objList[i]["03_EVENTACTIVE"]),
                        Convert.ToInt32(objList[i]["04_EVENTPOND"])
                        );
                    
                }

                //届いたデータを精査して保存
                if(m_EventSettingData.eventIsActive)
                {
                    Debug.Log("イベントが開催されています");
                    if(m_EventSettingData.eventPond != 0)
                    {
                        Debug.Log(SingletonMonoBehaviour<PondCore>.Instance.GetPondData("PondData" + m_EventSettingData.eventPond).name + "でイベント発生中!");
                    }
                    // Rewards, and after them mass-generation data, are fetched only for an active
                    // event. An inactive event ends the chain here, leaving m_EventRewardList
                    // empty and m_MassGenerationData untouched.
                    GetWeeklyEventRewardData();
                }
                else
                {
                    Debug.Log("イベントが開催されていません");
                }
            }
        });
    }

    /// <summary>
    /// Appends every EVENTREWARD row ordered by 01_REWARDNUMBER, then continues the chain.
    /// </summary>
    private void GetWeeklyEventRewardData()
    {
        NCMBQuery<NCMBObject> query = new NCMBQuery<NCMBObject>("EVENTREWARD");

        query.OrderByAscending("01_REWARDNUMBER");

        query.FindAsync((List<NCMBObject> objList, NCMBException e) =>
        {
            if (e != null)
            {
                Debug.Log("取得失敗");
                SingletonMonoBehaviour<UiCore>.Instance.SystemWindow(
                    "データが取得できませんでした。\nタイトルへ戻ります",
                    SingletonMonoBehaviour<SceneCore>.Instance.BackTitle
                );
            }
            else
            {
                Debug.Log("取得成功");
                for (int i = 0; i < objList.Count; i++)
                {
                    // Column 06 fills the constructor's fourth slot (capture type) ahead of 04
                    // (count) and 05 (point), matching the parameter order. Rows are added without
                    // clearing, so running the chain again would duplicate rewards.
                    m_EventRewardList.Add(new EventReward(Convert.ToInt32(objList[i]["01_REWARDNUMBER"]),
                                                          Convert.ToString(objList[i]["02_REWARDTYPE"]),
                                                          Convert.ToInt32(objList[i]["03_REWARDTYPENUMBER"]),
                                                          Convert.ToInt32(objList[i]["06_REWARDCAPTURETYPENUMBER"]),
                                                          Convert.ToInt32(objList[i]["04_REWARDCOUNT"]),
                                                          Convert.ToInt32(objList[i]["05_EVENTPOINT"])
                        ));
                }

                Debug.Log(m_EventRewardList.Count + "件の" + m_EventSettingData.eventName + "の報酬を獲得しました");
   
                // Mass-generation data is requested only after the rewards succeed.
                GetMassGenerationData();
            }
        });
    }
#endregion
    /// <summary>
    /// 全てのミッション情報の達成状況を更新する
    /// </summary>
    /// <param name="_data"></param>
    private void UpdateEventData(List<MissionCore.MissionData> _data)
    {
        //null対策として
        if (_data.Count < 0)
        {
            return;
        }

        for (int i = 0; i < _data.Count; i++)
        {
            // Rereads each stored counter with the same base key + index form used when the list
            // was built (index 2 for the third mission) and hands it to the mission through
            // SetMissionCount.
            _data[i].SetMissionCount(GetEventCount(_data[i].missionCountPass + i));
        }
    }

    /// <summary>
    /// セーブ済みのデータを更新する
    /// </summary>
    public void UpdateAllEventData()
    {
        // Refreshes all three lists from storage. This is needed after SaveEventMission or
        // ResetEventMission, which write only to ES2.
        UpdateEventData(m_MonthlyData);
        UpdateEventData(m_MonthHeadData);
        UpdateEventData(m_OnAirData);
    }

    /// <summary>
    /// 対象のデータを取得する
    /// </summary>
    /// <param name="_pass"></param>
    /// <returns></returns>
    private int GetEventCount(string _pass)
    {
        // A missing counter is first created as 0, so reading a new mission returns 0 and leaves a
        // stored 0 behind.
        if (!ES2.Exists("SData?tag=" + _pass + m_CryptPass))
        {
            ES2.Save(0, "SData?tag=" + _pass + m_CryptPass);
        }

        return ES2.Load<int>("SData?tag=" + _pass + m_CryptPass);
    }

    /// <summary>
    /// 対象のデータを削除する
    /// </summary>
    /// <param name="_pass"></param>
    public void DeleateEventCount(string _pass)
    {
        // _pass is the base key without an index. Only indices 0 to 4 are deleted, so counters at
        // index 5 and above stay saved.
        for (int i = 0; i < 5; i++)
        {
            if (ES2.Exists("SData?tag=" + _pass + i + m_CryptPass))
            {
                ES2.Delete("SData?tag=" + _pass + i + m_CryptPass);
            }
        }
    }

    #region TO_NCMB
    /// <summary>
    /// サーバーから情報を取得する(ミッション情報のみ取得するバージョン)
    /// </summary>
    public void GetAllEventData()
    {
        //月間メッション情報
        NCMBCore.NCMBFetchData getMonthly = GetMonthlyEvent();
        // Each AddGetData call registers a class name, order column, limit and callback with
        // NCMBCore. The Set*Data callbacks read NCMBCore.m_ncmbObj, so they depend on it holding
        // that particular query's result when they run.
        SingletonMonoBehaviour<NCMBCore>.Instance.AddGetData(
            getMonthly.ncmbClass,
            getMonthly.ncmbOrder,
            getMonthly.ncmbFetchLimit,
            SetMonthlyData
            );



        //月初メッション情報
        NCMBCore.NCMBFetchData getMonthHead = GetMonthHeadEvent();
        SingletonMonoBehaviour<NCMBCore>.Instance.AddGetData(
            getMonthHead.ncmbClass,
            getMonthHead.ncmbOrder,
            getMonthHead.ncmbFetchLimit,
            SetMonthHeadData
            );

        //オンエアメッション情報
        NCMBCore.NCMBFetchData getOnAir = GetOnAirEvent();
        SingletonMonoBehaviour<NCMBCore>.Instance.AddGetData(
            getOnAir.ncmbClass,
            getOnAir.ncmbOrder,
            getOnAir.ncmbFetchLimit,
            SetOnAirData
            );

        //出現率変動情報
        SingletonMonoBehaviour<NCMBCore>.Instance.AddGetData(
            "APPEARANCE",
            "NUMBER",
            1,
            SetAppearanceData
            );

    }
    
    /// <summary>
    /// 取得した月間ミッション情報を、ゲーム内のデータにセットする
    /// </summary>
    private void SetMonthlyData()
    {
        // Rebuilds the same column-name set GetAllEventData used, then appends one MissionData per
        // returned row. The list is not cleared first, so a repeated fetch duplicates missions.
        NCMBCore.NCMBFetchData getMonthly = GetMonthlyEvent();
        for (int i = 0; i < SingletonMonoBehaviour<NCMBCore>.Instance.m_ncmbObj.Count; i++)
        {
            // The row index, not the Number column, forms the storage key read by GetEventCount,
            // so the order of the fetched rows decides which saved counter each mission gets.
            m_MonthlyData.Add(
                new MissionCore.MissionData(
                    Convert.ToInt32(SingletonMonoBehaviour<NCMBCore>.Instance.m_ncmbObj[i][getMonthly.ncmbOrder]),
                    Convert.ToString(SingletonMonoBehaviour<NCMBCore>.Instance.m_ncmbObj[i][getMonthly.ncmbTarget]),
                    GetEventCount(getMonthly.ncmbCaptureCountPass + i),
                    Convert.ToInt32(SingletonMonoBehaviour<NCMBCore>.Instance.m_ncmbObj[i][getMonthly.ncmbCaptureLimit]),
                    getMonthly.ncmbCaptureCountPass,
                    Convert.ToString(SingletonMonoBehaviour<NCMBCore>.Instance.m_ncmbObj[i][getMonthly.ncmbIncentive]),
                    Convert.ToInt32(SingletonMonoBehaviour<NCMBCore>.Instance.m_ncmbObj[i][getMonthly.ncmbIncentiveTypeNumber]),
                    Convert.ToInt32(SingletonMonoBehaviour<NCMBCore>.Instance.m_ncmbObj[i][getMonthly.ncmbIncentiveCount]),
                    0
                    )
                );


        }
    }

    /// <summary>
    /// 取得した月初ミッション情報を、ゲーム内のデータにセットする
    /// </summary>
    private void SetMonthHeadData()
    {
        // Same mapping as SetMonthlyData, with the MONTHHEAD column set and its own base key, so
        // its counters stay apart from the monthly ones.
        NCMBCore.NCMBFetchData getMonthHead = GetMonthHeadEvent();
        for (int i = 0; i < SingletonMonoBehaviour<NCMBCore>.Instance.m_ncmbObj.Count; i++)
        {
            m_MonthHeadData.Add(
                new MissionCore.MissionData(
                    Convert.ToInt32(SingletonMonoBehaviour<NCMBCore>.Instance.m_ncmbObj[i][getMonthHead.ncmbOrder]),
                    Convert.ToString(SingletonMonoBehaviour<NCMBCore>.Instance.m_ncmbObj[i][getMonthHead.ncmbTarget]),
                    GetEventCount(getMonthHead.ncmbCaptureCountPass + i),
                    Convert.ToInt32(SingletonMonoBehaviour<NCMBCore>.Instance.m_ncmbObj[i][getMonthHead.ncmbCaptureLimit]),
                    getMonthHead.ncmbCaptureCountPass,
                    Convert.ToString(SingletonMonoBehaviour<NCMBCore>.Instance.m_ncmbObj[i][getMonthHead.ncmbIncentive]),
                    Convert.ToInt32(SingletonMonoBehaviour<NCMBCore>.Instance.m_ncmbObj[i][getMonthHead.ncmbIncentiveTypeNumber]),
                    Convert.ToInt32(SingletonMonoBehaviour<NCMBCore>.Instance.m_ncmbObj[i][getMonthHead.ncmbIncentiveCount]),
                    0
                    )
                );                                                  


        }
    }

    /// <summary>
    /// オンエアミッション
    /// </summary>
    private void SetOnAirData()
    {
        // Same mapping again for on-air missions, keyed by ONAIR_COUNT plus the row index.
        NCMBCore.NCMBFetchData getOnAir = GetOnAirEvent();
        for (int i = 0; i < SingletonMonoBehaviour<NCMBCore>.Instance.m_ncmbObj.Count; i++)
        {
            m_OnAirData.Add(
                new MissionCore.MissionData(
                    Convert.ToInt32(SingletonMonoBehaviour<NCMBCore>.Instance.m_ncmbObj[i][getOnAir.ncmbOrder]),
                    Convert.ToString(SingletonMonoBehaviour<NCMBCore>.Instance.m_ncmbObj[i][getOnAir.ncmbTarget]),
                    GetEventCount(getOnAir.ncmbCaptureCountPass + i),
                    Convert.ToInt32(SingletonMonoBehaviour<NCMBCore>.Instance.m_ncmbObj[i][getOnAir.ncmbCaptureLimit]),
                    getOnAir.ncmbCaptureCountPass,
                    Convert.ToString(SingletonMonoBehaviour<NCMBCore>.Instance.m_ncmbObj[i][getOnAir.ncmbIncentive]),
                    Convert.ToInt32(SingletonMonoBehaviour<NCMBCore>.Instance.m_ncmbObj[i][getOnAir.ncmbIncentiveTypeNumber]),
                    Convert.ToInt32(SingletonMonoBehaviour<NCMBCore>.Instance.m_ncmbObj[i][getOnAir.ncmbIncentiveCount]),
                    0
                    )
                );


        }
    }

    /// <summary>
    /// 取得した出現率変動情報を、ゲーム内のデータにセットする
    /// </summary>
    private void SetAppearanceData()
    {
        // Builds one EventAppearanceRate per row from the STAGE, CAPTURE and PERCENT columns.
        // Results are appended, so entries from this callback and from GetEventAppearanceData
        // accumulate in one list.
        List<NCMBObject> appearanceList = SingletonMonoBehaviour<NCMBCore>.Instance.m_ncmbObj;
        for (int i = 0; i < appearanceList.Count; i++)
        {
            EventAppearanceRate _eventdata = new EventAppearanceRate(Convert.ToString(appearanceList[i]["STAGE"]));
            _eventdata.AddEventAppearanceRate(Convert.ToString(appearanceList[i]["CAPTURE"]), Convert.ToString(appearanceList[i]["PERCENT"]));
            m_AppearanceData.Add(_eventdata);
        }
    }

    #endregion

    #region NCMB_TYPE

    /// <summary>
    /// 月間ミッションの情報を取得する(サーバーのコラム名をString型で返すだけです☆
    /// ミッションの種類によっては文字列でないものがあります
    /// </summary>
    public NCMBCore.NCMBFetchData GetMonthlyEvent()
    {
        // Only the class name and the count base key differ across the three getters. The column
        // names are shared, so renaming a server column means editing all three. MONTHLY_COUNT is
        // also the ES2 base key for monthly progress.
        NCMBCore.NCMBFetchData fetchData = new NCMBCore.NCMBFetchData(  
                                              "MONTHLY", 
                                              "Number", 
                                              1,
                                              "Target", 
                                              "MONTHLY_COUNT", 
                                              "CaptureLimit", 
                                              "Incentive", 
                                              "IncentiveTypeNumber", 
                                              "IncentiveCount"
                                              );
        return fetchData;
    }
    /// <summary>
    /// 月初ミッションの情報を取得する(サーバーのコラム名をString型で返すだけです☆
    /// ミッションの種類によっては文字列でないものがあります
    /// </summary>
    public NCMBCore.NCMBFetchData GetMonthHeadEvent()
    {
        // MONTHLY_HEAD_COUNT is the ES2 base key for month-head counters; changing it leaves saved
        // progress under the old key.
        NCMBCore.NCMBFetchData fetchData = new NCMBCore.NCMBFetchData(
                                              "MONTHHEAD",
                                              "Number",
                                              1,
                                              "Target",
                                              "MONTHLY_HEAD_COUNT",
                                              "CaptureLimit",
                                              "Incentive",
                                              "IncentiveTypeNumber",
                                              "IncentiveCount"
                                              );
        return fetchData;
    }

    /// <summary>
    /// オンエアミッションの情報を取得する(サーバーのコラム名をString型で返すだけです☆
    /// ミッションの種類によっては文字列でないものがあります
    /// </summary>
    public NCMBCore.NCMBFetchData GetOnAirEvent()
    {
        // ONAIR_COUNT is the ES2 base key for on-air counters; changing it leaves saved progress
        // under the old key.
        NCMBCore.NCMBFetchData fetchData = new NCMBCore.NCMBFetchData(
                                              "ONAIR",
                                              "Number",
                                              1,
                                              "Target",
                                              "ONAIR_COUNT",
                                              "CaptureLimit",
                                              "Incentive",
                                              "IncentiveTypeNumber",
                                              "IncentiveCount"
                                              );

        return fetchData;
    }

    #endregion

    #region MISSION_FUNCTION
    /// <summary>
    /// タイプに対応したミッションリストを返す
    /// </summary>
    /// <param name="_type"></param>
    /// <returns></returns>
    private List<MissionCore.MissionData> GetTypeToFetchData(EventType _type)
    {
        // Returns the live list object, so changes made through it affect EventCore's data. None
        // matches no case and returns this new empty list, so any indexed access by a caller
        // throws.
        List<MissionCore.MissionData> fetchData = new List<MissionCore.MissionData>();

        switch (_type)
        {
            case EventType.OnAir:
                fetchData = SingletonMonoBehaviour<EventCore>.Instance.m_OnAirData;
                break;
            case EventType.MonthHead:
                fetchData = SingletonMonoBehaviour<EventCore>.Instance.m_MonthHeadData;
                break;
            case EventType.Monthly:
                fetchData = SingletonMonoBehaviour<EventCore>.Instance.m_MonthlyData;
                break;
        }

        return fetchData;
    }

    /// <summary>
    /// ミッションの結果を保存する(デバイスに記録する
    /// </summary>
    /// <param name="_type">ミッションデータのタイプ</param>
    /// <param name="_missionNumber">達成したミッションの目標番号</param>
    public void SaveEventMission(EventType _type, int _missionNumber, int _missionCount)
    {
        // _missionNumber indexes the list directly and must be below its Count; CheckEventMission
        // tests exactly that.
        List<MissionCore.MissionData> fetchData = GetTypeToFetchData(_type);

        int missionLimit = fetchData[_missionNumber].missionCountLimit;
        int currentCount = fetchData[_missionNumber].missionCount;

        // The start value is the in-memory missionCount, which this method does not update. Two
        // calls without UpdateAllEventData between them both start from the same value.
        currentCount += _missionCount;

        //達成数が上限値を上回ったら上限値に合わせておく
        if (currentCount > missionLimit)
        {
            // Example: a stored 8 plus 5 with a limit of 10 gives 13, which is clamped to 10.
            currentCount = missionLimit;
        }


        // Writes to the same base key + index that GetEventCount read when the list was built.
        ES2.Save(currentCount, "SData?tag=" + fetchData[_missionNumber].missionCountPass + _missionNumber + m_CryptPass);
    }

    /// <summary>
    /// ミッションの達成状況をリセットする
    /// </summary>
    /// <param name="_type">ミッションデータのタイプ</param>
    /// <param name="_missionNumber">リセットするミッションの目標番号</param>
    public void ResetEventMission(EventType _type, int _missionNumber)
    {
        List<MissionCore.MissionData> fetchData = GetTypeToFetchData(_type);

        // Stores 0 for that index; like a save, it leaves the in-memory count unchanged.
        ES2.Save(0 , "SData?tag=" + fetchData[_missionNumber].missionCountPass + _missionNumber + m_CryptPass);
    }

    /// <summary>
    /// 目標が存在しているか確認する
    /// </summary>
    /// <param name="_type"></param>
    /// <param name="_missionNumber"></param>
    /// <returns></returns>
    public bool CheckEventMission(EventType _type, int _missionNumber)
    {
        // Repeats GetTypeToFetchData's switch; for None the list stays empty.
        List<MissionCore.MissionData> fetchData = new List<MissionCore.MissionData>();

        //タイプから該当するミッションデータを持ってくる
        switch (_type)
        {
            case EventType.OnAir:
                fetchData = SingletonMonoBehaviour<EventCore>.Instance.m_OnAirData;
                break;
            case EventType.MonthHead:
                fetchData = SingletonMonoBehaviour<EventCore>.Instance.m_MonthHeadData;
                break;
            case EventType.Monthly:
                fetchData = SingletonMonoBehaviour<EventCore>.Instance.m_MonthlyData;
                break;
        }

        //ミッションデータのリストに目標番号が存在しているかどうか
        if (_missionNumber <= (fetchData.Count - 1))
        {
            // Example: with three missions, numbers 0 to 2 return true and 3 falls through to
            // false.
            return true;
        }

        return false;
    }
    #endregion


    #region DATA_CHANGE

    /// <summary>
    /// 捕獲数ごとの出現率を変更させるイベントの設定を取得する
    /// </summary>
    /// <returns></returns>
    public IEnumerator GetEventAppearanceData()
    {
        // Coroutine version of the appearance fetch: it requests APPEARANCE directly, then polls
        // NCMBCore's fetched flag.
        SingletonMonoBehaviour<NCMBCore>.Instance.GetNCMBList("APPEARANCE", "NUMBER", 1);
        var ws = new WaitForSeconds(0.1f);
        int counter = 0;
        // Polls every 0.1 s up to 60 times, roughly 6 seconds, before giving up.
        while ((!SingletonMonoBehaviour<NCMBCore>.Instance.m_IsNCMBFetched) && (counter < 60))
        {
            counter++;
            yield return ws;
        }
        // On timeout it ends quietly and leaves m_AppearanceData as it was.
        if (!SingletonMonoBehaviour<NCMBCore>.Instance.m_IsNCMBFetched) yield break;

        List<NCMBObject> appearanceList = SingletonMonoBehaviour<NCMBCore>.Instance.m_ncmbObj;
        // Appends without clearing, like SetAppearanceData.
        for (int i = 0; i < appearanceList.Count; i++)
        {
            EventAppearanceRate _eventdata = new EventAppearanceRate(Convert.ToString(appearanceList[i]["STAGE"]));
            _eventdata.AddEventAppearanceRate(Convert.ToString(appearanceList[i]["CAPTURE"]), Convert.ToString(appearanceList[i]["PERCENT"]));
            m_AppearanceData.Add(_eventdata);
        }
    }

    /// <summary>
    /// 出現率変動が適用されているかどうか
    /// </summary>
    /// <param name="_sName"></param>
    /// <returns></returns>
    public bool CheckAppearanceEvent(string _sName)
    {
        // With no appearance data, no stage has an override.
        if (m_AppearanceData.Count <= 0)
        {
            return false;
        }

        for (int i = 0; i < m_AppearanceData.Count; i++)
        {
            // Uses the first entry with this stage name whose creature ids are all non-null. An
            // entry with one null id among three gives fCount 2 and is skipped, and the search
            // continues with later entries.
            if (m_AppearanceData[i].stageName == _sName && m_AppearanceData[i].stageFrickObject.Count > 0)
            {
                int fCount = 0;
                for (int l = 0; l < m_AppearanceData[i].stageFrickObject.Count; l++)
                {
                    if (m_AppearanceData[i].stageFrickObject[l].createCreatureId != null)
                    {
                        fCount++;
                    }
                }
                Debug.Log("fCount" + fCount);
                if (fCount == m_AppearanceData[i].stageFrickObject.Count)
                {
                    // Assigns the stored list itself, so edits made through m_PassChangedFrickData
                    // also change this m_AppearanceData entry.
                    m_PassChangedFrickData = m_AppearanceData[i].stageFrickObject;
                    return true;
                }

            }
        }

        // A false result leaves m_PassChangedFrickData as any earlier successful call set it.
        return false;
    }
    #endregion
}
