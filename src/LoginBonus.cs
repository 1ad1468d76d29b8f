/*
 * Grants at most one login bonus per calendar day and keeps two saved counters through ES2.
 * Initialize compares the stored last login time with now. When a new day has come, it fills the
 * reward slots and opens the panel, and GetReward adds one to the streak counter, pays the
 * seven-day bonus or the cyclic daily reward, and resets daily missions, boosts and events. On
 * other days it only builds the mission and event lists. The streak counter drops to 0 after a gap
 * of more than two days or after the seven-day payout, and the daily counter wraps after five
 * rewards.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using System.Collections.Generic;

/// <summary>
/// ログイン
/// </summary>
public class LoginBonus : MonoBehaviour
{
    /// <summary>
    /// シングルトン
    /// </summary>
    public static LoginBonus main;

    /// <summary>
    /// ログインボーナスパネルアニメーション
    /// </summary>
    [SerializeField]
    private Animator m_LoginBonusPanelAnim;

    /// <summary>
    /// フィッシュポイント画像
    /// </summary>
    [SerializeField]
    private Sprite m_FishPointSprite;

    /// <summary>
    /// 連続ログインのメッセージ
    /// </summary>
    [SerializeField]
    private Text m_ContinuousMessage;

    /// <summary>
    /// 回転オブジェクト
    /// </summary>
    [SerializeField]
    private GameObject m_RotateObject;

    /// <summary>
    /// 開いてるか
    /// </summary>
    private bool m_IsOpen;

    /// <summary>
    /// 連続ボーナスの受け取りかどうか
    /// </summary>
    private bool m_IsContinuousReward;

    /// <summary>
    /// ログインコンテンツ
    /// </summary>
    [SerializeField]
    private List<LoginBonusContents> m_LoginContents = new List<LoginBonusContents>();

    // Use this for initialization
    void Awake ()
    {
        main = this;
	}

    /// <summary>
    /// 初期化
    /// </summary>
    public void Initialize()
    {
        // Tutorial scenes never check or grant the bonus, and the streak is not logged there
        // either.
        if (SceneManager.GetActiveScene().name.Contains("Tutorial")) return;

            // CheckDateTime also saves the new login time when it returns true, so a second
            // Initialize on the same day takes the else branch.
            if (CheckDateTime())
        {
            //ボーナスセット
            BonusSet();
            m_LoginBonusPanelAnim.SetBool("IsPlay", true);
            // GetReward rebuilds the mission and weekly event lists itself, which is why this
            // branch does not repeat the calls made in the else branch.
            GetReward();
            m_IsOpen = true;
        }
        else
        {
            Mission.main.CreateMissionNode();

            WeeklyEvent.main.CreateWeeklyEventNode();

            if (UserMessageWindow.main != null)
            {
                UserMessageWindow.main.PlayMessage();
            }
        }

        // Logs the streak only when it has been saved at least once.
        if(IsGetLoginCount())
        {
            Debug.Log("現在の連続ログイン回数は:" + LoadLoginCount());
        }
    }

    /// <summary>
    /// ボーナスセッティング
    /// </summary>
    private void BonusSet()
    {
        foreach (var _LoginContents in m_LoginContents)
        {
            // Every slot shows the fish point image with 1000, matching the fixed amount that
            // GetRewardItem pays.
            _LoginContents.SetRewardItem(m_FishPointSprite, 1000);
        }
    }

    /// <summary>
    /// 取得済みのマークをつける
    /// </summary>
    /// <param name="_count"></param>
    private void GetMarkSet(int _count)
    {
        //３点ボーナスの取得
        for (int i = 0; i < m_LoginContents.Count; i++)
        {
            // Slots below _count show the collected mark and the rest hide it, e.g. a _count of 3
            // marks slots 0 to 2.
            if (i < _count)
            {
                m_LoginContents[i].PlayGetAnimation(true);
            }
            else
            {
                m_LoginContents[i].PlayGetAnimation(false);
            }

        }
    }

    /// <summary>
    /// パネルを閉じる
    /// </summary>
    public void CloseLoginPanel()
    {
        m_LoginBonusPanelAnim.SetBool("IsPlay", false);
        m_IsOpen = false;
    }

    /// <summary>
    /// 回転処理
    /// </summary>
    void Update()
    {
        // The rotation runs only while the panel is open, one degree per frame.
        if (m_IsOpen)
        {
            m_RotateObject.transform.Rotate(0, 0, 1);
        }
    }

    /// <summary>
    /// ログイン時間が取得できるかどうか
    /// </summary>
    private bool IsGetDateTime()
    {
        return ES2.Exists("SData?tag=LOGIN_TIME&encrypt=true&encryptiontype=obfuscate&password=SAVE_PASSWORD");
    }

    /// <summary>
    /// ログイン時間をロード
    /// </summary>
    private DateTime LoadDateTime()
    {
        return ES2.Load<DateTime>("SData?tag=LOGIN_TIME&encrypt=true&encryptiontype=obfuscate&password=SAVE_PASSWORD");
    }

    /// <summary>
    /// ログイン時間をセーブ
    /// </summary>
    private void SaveDateTime(DateTime _time)
    {
        ES2.Save(_time, "SData?tag=LOGIN_TIME&encrypt=true&encryptiontype=obfuscate&password=SAVE_PASSWORD");
    }

    /// <summary>
    /// 連続ログインの回数取得
    /// </summary>
    /// <returns></returns>
    private bool IsGetLoginCount()
    {
        return ES2.Exists("SData?tag=LOGIN_COUNT&encrypt=true&encryptiontype=obfuscate&password=SAVE_PASSWORD");
    }

    /// <summary>
    /// 連続ログイン回数ロード
    /// </summary>
    /// <returns></returns>
    private int LoadLoginCount()
    {
        return ES2.Load<int>("SData?tag=LOGIN_COUNT&encrypt=true&encryptiontype=obfuscate&password=SAVE_PASSWORD");
    }

    /// <summary>
    /// ３日ログインの回数
    /// </summary>
    /// <returns></returns>
    private int LoadDairyLoginCount()
    {
        // A missing daily counter is created as 0, so the first daily reward uses case 0.
        if(!ES2.Exists("SData?tag=DIARY_COUNT&encrypt=true&encryptiontype=obfuscate&password=SAVE_PASSWORD"))
        {
            ES2.Save(0, "SData?tag=DIARY_COUNT&encrypt=true&encryptiontype=obfuscate&password=SAVE_PASSWORD");
        }

        return ES2.Load<int>("SData?tag=DIARY_COUNT&encrypt=true&encryptiontype=obfuscate&password=SAVE_PASSWORD");
    }

    /// <summary>
    /// 連続ログインの回数セーブ
    /// </summary>
    /// <param name="_count"></param>
    private void SaveLoginCount(int _count)
    {
        ES2.Save(_count, "SData?tag=LOGIN_COUNT&encrypt=true&encryptiontype=obfuscate&password=SAVE_PASSWORD");
    }

    /// <summary>
    /// ３日の周期で増えるログイン回数をセーブ
    /// </summary>
    /// <param name="_count"></param>
    private void SaveDairyLoginCount(int _count)
    {
        int _mathc = _count;
        // Values above 4 wrap to 0, so the stored daily counter cycles through 1, 2, 3, 4, 0, and
        // saving 5 after the fifth reward starts the cycle again.
        if(_count > 4)
        {
            _mathc = 0;

        }
        ES2.Save(_mathc, "SData?tag=DIARY_COUNT&encrypt=true&encryptiontype=obfuscate&password=SAVE_PASSWORD");
    }

    /// <summary>
    /// デバッグ用ログインタイムリセット
    /// </summary>
    public void DebugTimeReset()
    {
        //初アクセスならそのまま新規作成
        DateTime _time = DateTime.Now;
        // With no saved time, the current time is used as the base.
        if (IsGetDateTime())
        {
            _time = LoadDateTime();

        }

        // Saving midnight of the following day pushes the next bonus back by one day, because
        // CheckDateTime then requires a date one day later still.
        DateTime _saveTime = _time.Date.AddDays(1);

        SaveDateTime(_saveTime);
    }

    /// <summary>
    /// デバッグよう日付リセット
    /// </summary>
    public void DebugReset()
    {
        //初アクセスならそのまま新規作成
        DateTime _time = DateTime.Now;
        if (IsGetDateTime())
        {
            _time = LoadDateTime();

        }

        // Saving midnight two days earlier makes the next check grant the bonus. When the stored
        // day was today, JudgeOverTime also sees that more than two days have passed and resets
        // the streak.
        DateTime _saveTime = _time.Date.AddDays(-2);

        SaveDateTime(_saveTime);
    }

    /// <summary>
    /// 連続ログインボーナスのアップデート
    /// </summary>
    /// <param name="_count"></param>
    private void ContinuousBonusUpdate(int _count)
    {
        //７日取得する
        if (_count < 7)
        {
            // Below seven days the text shows the days logged in and the days left, e.g. a count
            // of 5 reads five days with two remaining.
            m_ContinuousMessage.text = _count.ToString() + "日連続でログイン中!"+
                "\n" + "あと、"+(7-_count).ToString() + "日連続ログインで"+ "\n" + "ボーナス獲得!";
        }
        else
        {
            m_ContinuousMessage.text = "ボーナス獲得!";
            SingletonMonoBehaviour<PlayerCore>.Instance.AddFishPoint(10000);
            ItemEffect.main.PlayAnimation(m_FishPointSprite, "10000フィッシュポイント", "ボーナス獲得!");
            SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("43Gacha_ItemGet3");
            // The streak restarts at 0 once the 10000 point bonus is paid, so the next new day
            // counts as day 1.
            SaveLoginCount(0);
            m_IsContinuousReward = true;
        }
    }

    /// <summary>
    /// ご褒美をもらう
    /// </summary>
    private void GetReward()
    {
        // Cleared on each run, so only a payout made by this call skips the daily reward below.
        m_IsContinuousReward = false;
        //連続ログイン回数 初アクセスは０でそのまま登録
        int _loginCount = 0;
        // A first login starts from 0 and is saved as 1.
        if (IsGetLoginCount())
        {
            _loginCount = LoadLoginCount();

        }

        //今回の連続ログイン回数をセーブ
        SaveLoginCount( _loginCount+1);

        //連続ログインボーナス更新
        ContinuousBonusUpdate(LoadLoginCount());

        //衝突回避用に
        SingletonMonoBehaviour<MissionCore>.Instance.DeleateMission(0);
        // Missions and mission rewards in slots 0 to 2 are deleted before the daily set is created
        // again.
        SingletonMonoBehaviour<MissionCore>.Instance.DeleateMission(1);
        SingletonMonoBehaviour<MissionCore>.Instance.DeleateMission(2);
        SingletonMonoBehaviour<MissionCore>.Instance.DeleateMissionReward(0);
        SingletonMonoBehaviour<MissionCore>.Instance.DeleateMissionReward(1);
        SingletonMonoBehaviour<MissionCore>.Instance.DeleateMissionReward(2);
        //ミッションのリセット
        SingletonMonoBehaviour<MissionCore>.Instance.SetDairyMission();
        Mission.main.CreateMissionNode();

        //ブーストのリセット
        SingletonMonoBehaviour<PlayerCore>.Instance.DeleatePondBoost();
        // All three boost types are cleared at the start of each bonus day.
        SingletonMonoBehaviour<PlayerCore>.Instance.DeleateFrickBoost();
        SingletonMonoBehaviour<PlayerCore>.Instance.DeleateGachaBoost();

        //フリック時のアイテム出現率をリセット
        SingletonMonoBehaviour<PlayerCore>.Instance.ResetFrickExtraItem();

        //イベントのリセット
        WeeklyEvent.main.CreateWeeklyEventNode();


        

        // On the day the seven-day bonus is paid, the daily reward is skipped and the daily
        // counter does not advance.
        if (!m_IsContinuousReward)
        {
            int _dinarylCount = LoadDairyLoginCount();
            //3日ボーナスのために処理
            GetRewardItem(_dinarylCount);
            //今回の連続ログイン回数カウント
            SaveDairyLoginCount(++_dinarylCount);
        }
    }

    /// <summary>
    /// 報酬受け取り
    /// </summary>
    /// <param name="_loginCount"></param>
    private void GetRewardItem(int _loginCount)
    {
        var _fish = m_FishPointSprite;
        var _message = string.Empty;

        // Marks one slot more than the saved count, so today's slot shows as collected, e.g. a
        // count of 2 marks three slots.
        GetMarkSet(_loginCount + 1);
        //3日ごとのボーナスのそう
        switch (_loginCount)
        {
            case 0:
                
                SingletonMonoBehaviour<PlayerCore>.Instance.AddFishPoint(1000);
                _message = "1000フィッシュポイント";
                break;
            case 1:
                
                SingletonMonoBehaviour<PlayerCore>.Instance.AddFishPoint(1000);
                _message = "1000フィッシュポイント";
                break;
            case 2:
                
                SingletonMonoBehaviour<PlayerCore>.Instance.AddFishPoint(1000);
                _message = "1000フィッシュポイント";
                break;
            case 3:

                SingletonMonoBehaviour<PlayerCore>.Instance.AddFishPoint(1000);
                _message = "1000フィッシュポイント";
                break;
            case 4:
                SingletonMonoBehaviour<PlayerCore>.Instance.AddFishPoint(1000);
                _message = "1000フィッシュポイント";
                break;
            // Every case, including the default, pays 1000 points with the same message.
            default:
                SingletonMonoBehaviour<PlayerCore>.Instance.AddFishPoint(1000);
                _message = "1000フィッシュポイント";
                break;
        }

        ItemEffect.main.PlayAnimation(_fish, _message, "ログインボーナス");
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("41Gacha_ItemGet1");
    }



    /// <summary>
    /// 時間が経ってるのチェック
    /// </summary>
    private bool CheckDateTime()
    {
        DateTime _time = DateTime.Now;

        //初アクセスならそのまま新規作成
        if (!IsGetDateTime())
        {
            // A first access saves the current time and grants the bonus at once.
            SaveDateTime(DateTime.Now);

            _time = DateTime.Now.AddDays(1);
           
            return true;
        }

        DateTime _lastLoginTime = LoadDateTime();
        // Only calendar dates are compared, so after a login at 23:50, any time from midnight of
        // the following day qualifies.
        _time = _lastLoginTime.AddDays(1);

        Debug.Log(_lastLoginTime);
        Debug.Log(_time);
        //ログインボーナス取得時間取得
        if (DateTime.Now.Date >= _time.Date) //月や年をまたいでも翌日以降なら取得
        {
            // Runs before the new time is saved, so it still reads the previous login time.
            JudgeOverTime();
           

            SaveDateTime(DateTime.Now);
            return true;
        }

        // Returning false leaves the saved time unchanged.
        return false;
    }

    /// <summary>
    /// ログインボーナス取れないときの処理
    /// </summary>
    private void JudgeOverTime()
    {
        DateTime _time = LoadDateTime();

        //三日取られてない
        DateTime _overTime = _time.AddDays(2);

        // More than two full days must pass. For example, after a last login at 10:00 on day 1, a
        // login after 10:00 on day 3 resets the streak, while a login at 09:00 on day 3 keeps it.
        if (DateTime.Now > _overTime)
        {
            ResetStutas();
        }
    }

    /// <summary>
    /// 連続ログイン回数のリセット
    /// </summary>
    private void ResetStutas()
    {
        // Only the streak counter is reset; the daily counter keeps its place in its cycle.
        SaveLoginCount(0);
    }

}
