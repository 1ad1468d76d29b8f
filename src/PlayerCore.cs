//====================================================
/*
* プレイヤーの情報を管理するシングルトン
*/
//====================================================
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

//*************************************************************
// 概要：ゲームの状態をいろいろ管理するクラス
//*************************************************************
public class PlayerCore : SingletonMonoBehaviour<PlayerCore>
{
    /// <summary>
    /// Label refreshed on every scene load and after each fish point change; OnSceneLoaded writes
    /// to it without a null check, so it must be assigned in the Inspector.
    /// </summary>
    public Text m_FishPoint;
    public Text m_DiamondPoint;
    public Text m_UserRank;
    /// <summary>
    /// Fill amount is the player's total rank points divided by the TotalExp of the current rank's
    /// row, as computed by GetNextRankAtPoint.
    /// </summary>
    public Image m_UserRankGauge;
    /// <summary>
    /// Only sheets[0] is read. Row index is always rank minus one, so GetMetalSprite(int),
    /// GetUserRankTitle and NextNeedRankPoint all expect row i to describe rank i+1.
    /// </summary>
    public Entity_RankTable m_RankTable;
    /// <summary>
    /// Objects switched on or off together by SwitchUI, depending on whether the active scene is
    /// one that hides them.
    /// </summary>
    public GameObject[] m_HideUI;
    public Image m_Medal;
    /// <summary>
    /// Indexed by medal rank from 0 (Bronze) to 5 (Diamond). Fewer than six entries makes
    /// GetMetalSprite throw for the higher medal names.
    /// </summary>
    public List<Sprite> m_MetalSprite = new List<Sprite>();
    /// <summary>
    /// Each entry is compared to the active scene name via ToString(), so the enum member names
    /// must match the scene names exactly.
    /// </summary>
    public SceneCore.SceneType[] m_HideUIScene;
    /// <summary>
    /// Driven only through its "IsOpen" bool parameter.
    /// </summary>
    public Animator m_FishPointShop;

    //セーブデータのタグ
    private const string SavePrefix = "SData?tag=";
    /// <summary>
    /// Appended to every tag below except the item-history and pond-holder prefixes; their callers
    /// first add a number or pond name and then append this suffix.
    /// </summary>
    private const string SaveOption = "&encrypt=true&encryptiontype=obfuscate&password=YOUR_SAVE_PASSWORD";
    /// <summary>
    /// Each tag is the ES2 key for one value. Changing a tag's text leaves the old value unread,
    /// and the matching getter then recreates its default.
    /// </summary>
    private const string PondSetTag = SavePrefix + "BIGPONDSET" + SaveOption;
    private const string FishPointTag = SavePrefix + "FISH_POINT" + SaveOption;
    private const string UserRankTag = SavePrefix + "USER_RANK" + SaveOption;
    private const string UserBGMTag = SavePrefix + "USER_BGM" + SaveOption;
    private const string UserSETag = SavePrefix + "USER_SE" + SaveOption;
    private const string UserVOICETag = SavePrefix + "USER_VOICE" + SaveOption;
    private const string UserPushTag = SavePrefix + "USER_PUSH" + SaveOption;
    private const string TutorialNumTag = SavePrefix + "USER_FASE" + SaveOption;
    private const string UserPolycyTag = SavePrefix + "USER_POLYCY" + SaveOption;
    private const string U_PondBoostRevartTag = SavePrefix + "USER_PONDBOOST" + SaveOption;
    private const string U_FrickBoostRevartTag = SavePrefix + "USER_FRICKBOOST" + SaveOption;
    private const string U_GachaBoostRevartTag = SavePrefix + "USER_GACHABOOST" + SaveOption;
    private const string U_FrickExtraTag = SavePrefix + "USER_FRICKEXTRA";
    private const string UserPondHolderTag = SavePrefix + "USER_POND_HOLDER";


    /// <summary>
    /// Subscribing here makes OnSceneLoaded run on every later scene load.
    /// </summary>
    protected override void Init()
    {
        SceneManager.sceneLoaded += this.OnSceneLoaded;
    }

    //ストアを補充した時のダイヤ更新
    public void ClosedItemstoreView(){
        // Diamonds are counted by the item store, not under an ES2 tag of this class.
        m_DiamondPoint.text = AppC.ItemStore.GetItemCount("diamond").ToString();
    }
    //アイテムストア開く
    public void OpenStore(){
        UnityEngine.Debug.Log("OpenStore");
        AppC.ItemStore.OpenItemStoreView();
    }

    public void OpenFishPointShop(){
        m_FishPointShop.SetBool("IsOpen",true);
    }
    public void CloseFishPointShop(){
        m_FishPointShop.SetBool("IsOpen",false);
    }
    //メタルのマスタースプライトをランクつで返す
    public Sprite GetMetalSprite(string _medalRank)
    {
        // Any name not listed falls back to the Bronze sprite. "Platinam" is matched as written,
        // so the rank table's RankIcon must use the same spelling.
        switch (_medalRank)
        {
            case "Bronze": return m_MetalSprite[0];
            case "Iron": return m_MetalSprite[1];
            case "Silver": return m_MetalSprite[2];
            case "Gold": return m_MetalSprite[3];
            case "Platinam": return m_MetalSprite[4];
            case "Diamond": return m_MetalSprite[5];
            default: return m_MetalSprite[0];
        }
    }
    public Sprite GetMetalSprite(int _Rank)
    {
       // Maps a rank to its table row, e.g. rank 3 reads list[2].RankIcon. Rank 0 or a rank beyond
       // the list length throws.
       return GetMetalSprite(m_RankTable.sheets[0].list[_Rank - 1].RankIcon);
    }

    private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        //初期情報登録
        m_FishPoint.text = this.GetFishPoint().ToString();
        // GetUserRank returns 1 when no row's range matches, so the index used for the medal below
        // is never negative.
        int _userRank = GetUserRank();
        double _userPoint = GetUserRankPoint();

        m_UserRank.text = "Rank " + _userRank;

        // Example: 150 points at a rank whose TotalExp is 300 gives a half-filled gauge, 0.5.
        m_UserRankGauge.fillAmount = GetNextRankAtPoint();

        m_Medal.sprite = GetMetalSprite(m_RankTable.sheets[0].list[_userRank - 1].RankIcon);


        // CheckHideUI returns true for scenes where the UI is hidden, so the negation is passed as
        // the active state.
        SwitchUI(!CheckHideUI());
        BGMSwitch();

        m_DiamondPoint.text = AppC.ItemStore.GetItemCount("diamond").ToString();
        GetNextRankAtPoint();

        // The banner is hidden only when a UiCore instance exists at load time.
        if(UiCore.Instance != null){
            UiCore.Instance.HideAdBanner();
        }
    }

    void BGMSwitch(){
        // Before SoundManager is initialised, scene loads leave the background music unchanged.
        if(!SoundManager.Instance.m_IsInit){ return;}

        // Scene names are matched exactly. Start, tutorial maps, AssetLoad and Map play "Opening";
        // pond scenes stop music; flick scenes play "Rescure"; every other scene plays "Other".
        if (SceneManager.GetActiveScene().name == "Start")
        {
             SoundManager.Instance.PlayBgm("Opening");
        }         
        else if (SceneManager.GetActiveScene().name == "TutorialMap1"){
            SoundManager.Instance.PlayBgm("Opening");
        }          
        else if (SceneManager.GetActiveScene().name == "TutorialMap2"){
            SoundManager.Instance.PlayBgm("Opening");
        }          
        else if (SceneManager.GetActiveScene().name == "AssetLoad")
        {
            SoundManager.Instance.PlayBgm("Opening");
        }
        else if (SceneManager.GetActiveScene().name == "Map")
        {
            SoundManager.Instance.PlayBgm("Opening");
        }
        else if (SceneManager.GetActiveScene().name == "Pond")
        {
            // Pond scenes stop background music instead of switching tracks.
            SoundManager.Instance.StopBgm();
        }
        else if (SceneManager.GetActiveScene().name == "TutorialPond1")
        {
            SoundManager.Instance.StopBgm();
        }        
        else if (SceneManager.GetActiveScene().name == "TutorialPond2")
        {
            SoundManager.Instance.StopBgm();
        }
        else if (SceneManager.GetActiveScene().name == "Frick")
        {
            SoundManager.Instance.PlayBgm("Rescure");
        }
        else if (SceneManager.GetActiveScene().name == "TutorialFrick1")
        {
            SoundManager.Instance.PlayBgm("Rescure");
        }
        else if (SceneManager.GetActiveScene().name == "FrickPlayTest")
        {
            SoundManager.Instance.PlayBgm("Rescure");
        }
        else
        {
            SoundManager.Instance.PlayBgm("Other");
        }
    }

    private bool CheckHideUI()
    {
        // The tutorial name checks sit inside this loop, so they run only when m_HideUIScene has
        // at least one entry; with an empty array every scene returns false.
        for (int i = 0; i < m_HideUIScene.Length; i++)
        {
            if (SceneManager.GetActiveScene().name == m_HideUIScene[i].ToString())
            {
                return true;
            }
            else if (SceneManager.GetActiveScene().name.Contains("TutorialPond1"))
            {
                return true;
            }
            else if (SceneManager.GetActiveScene().name.Contains("TutorialPond2"))
            {
                return true;
            }
            else if (SceneManager.GetActiveScene().name.Contains("TutorialFrick1"))
            {
                return true;
            }
        }
        return false;
    }

    private void SwitchUI(bool _switch)
    {
        for (int i = 0; i < m_HideUI.Length; i++)
        {
            // Applies the same state to every entry; a null entry throws.
            m_HideUI[i].SetActive(_switch);
        }
    }
    #region 大生簀設定

    public void SetBigMapSetting(int _number)
    {
        Debug.Log("Setting " + _number);
        // Overwrites the stored value with no range check.
        ES2.Save(_number, PondSetTag);
    }
    public int GetBigMapSetting()
    {
        // Getters in this class write their default on first read so that the following Load
        // always finds a key. Calling a getter therefore also creates a save entry.
        if (!ES2.Exists(PondSetTag))
        {
            ES2.Save<int>(0, PondSetTag);
        }
        return ES2.Load<int>(PondSetTag);

    }
    #endregion

    /* フィッシュポイントをセーブおよび操作する */
    #region FishPoint
    public void AddFishPoint(int _point)
    {
        if (!ES2.Exists(FishPointTag))
        {
            ES2.Save<int>(0, FishPointTag);
        }
        // Example: stored 10 with _point -25 gives -15, which is clamped to 0. The total never
        // goes below zero.
        int _allpoint = ES2.Load<int>(FishPointTag);
        _allpoint += _point;
        if (_allpoint < 0)
        {
            _allpoint = 0;
        }
        Debug.Log("現在のフィッシュポイントの累計は :" + _allpoint);
        ES2.Save(_allpoint, FishPointTag);
        // The label is refreshed by reading the value back from storage, not from the local total.
        m_FishPoint.text = this.GetFishPoint().ToString();
    }
    public void ReduceFishPoint(int _point)
    {
        if (!ES2.Exists(FishPointTag))
        {
            ES2.Save<int>(0, FishPointTag);
        }
        int _allpoint = ES2.Load<int>(FishPointTag);

        // A negative _point raises the total; only the lower bound of zero is enforced.
        _allpoint -= _point;
        if (_allpoint < 0)
        {
            _allpoint = 0;
        }
        Debug.Log("現在のフィッシュポイントの累計は :" + _allpoint);
        ES2.Save(_allpoint, FishPointTag);
        m_FishPoint.text = this.GetFishPoint().ToString();
    }
    #endregion

    /* ダイヤモンドをセーブ及び操作する */
    #region Diamond
    public void AddDiamond(int _point)
    {

        Debug.Log("ダイヤ" + _point + "追加");
        AppC.ItemStore.AddItemCount("diamond",_point);
        m_DiamondPoint.text = AppC.ItemStore.GetItemCount("diamond").ToString();

    }
    public void ReduceDiamond(int _point)
    {
        AppC.ItemStore.AddItemCount("diamond",_point);
        m_DiamondPoint.text = AppC.ItemStore.GetItemCount("diamond").ToString();
    }
    public int GetFishPoint()
    {
        if (!ES2.Exists(FishPointTag))
        {
            ES2.Save<int>(0, FishPointTag);
        }
        return ES2.Load<int>(FishPointTag);
    }
    public int GetDiamond()
    {
        return AppC.ItemStore.GetItemCount("diamond");
    }
    #endregion
    /* ユーザーランクポイント / ユーザーランクポイント取得 / 次のランクポイント */
    public float GetNextRankAtPoint()
    {
        float _returnPoint = 0;
        // The division happens in double and is then cast to float. Example: 450 points with
        // TotalExp 600 gives 0.75.
        _returnPoint = (float)(GetUserRankPoint() / NextNeedRankPoint(GetUserRank()));
        return _returnPoint;
    }
    #region ユーザーランク計算
    public double GetUserRankPoint()
    {
        if (!ES2.Exists(UserRankTag))
        {
            double xp = 0;
            // Stored as a double, and every read loads it as double, so the stored type must stay
            // double.
            ES2.Save(xp, UserRankTag);
        }
        //ユーザーランクＧｅｔ
        double _load = ES2.Load<double>(UserRankTag);
        return _load;
    }
    public int GetUserRank()
    {
        double _userPoint = GetUserRankPoint();
        int _rank = 1;

        for (int i = 0; i < m_RankTable.sheets[0].list.Count; i++)
        {         
            // Ranges are half-open, ExpStart <= points < ExpEnd, and the first matching row wins.
            // Example: with row ExpStart 100 and ExpEnd 250, 120 points selects that row's RANK.
            if (_userPoint >= m_RankTable.sheets[0].list[i].ExpStart && _userPoint < m_RankTable.sheets[0].list[i].ExpEnd)
            {
                _rank = m_RankTable.sheets[0].list[i].RANK;
                break;
            }
        }
        return _rank;
    }
    public string GetUserRankTitle(int _rank)
    {
        // Same rank-to-row mapping as GetMetalSprite(int); a rank outside the list throws.
        return m_RankTable.sheets[0].list[_rank - 1].RankTitle;
    }
    public void AddUserRankPoint(int _point)
    {
        double _load = GetUserRankPoint();
        // Adds the int to the double total with no cap. Rank is recomputed from this total on each
        // GetUserRank call.
        _load += _point;    
        ES2.Save(_load, UserRankTag);
    }
    public double NextNeedRankPoint(int _rank)
    {
        int GetIndex = _rank -1;
        // Returns the TotalExp of the given rank's own row, which is the divisor
        // GetNextRankAtPoint uses for the gauge.
        return m_RankTable.sheets[0].list[GetIndex].TotalExp;
    }
    #endregion
    /* サウンドの設定値の管理 */
    #region Sound
    public void SetBGMValue(float _value)
    {
        ES2.Save(_value, UserBGMTag);
    }
    public float GetBGMValue()
    {
        if (!ES2.Exists(UserBGMTag))
        {
            // First-read defaults are 0.1 for BGM, 0.3 for SE and 1 for voice.
            ES2.Save(0.1f, UserBGMTag);
        }
        return ES2.Load<float>(UserBGMTag);
    }
    public void SetSEValue(float _value)
    {
        ES2.Save(_value, UserSETag);
    }
    public float GetSEValue()
    {
        if (!ES2.Exists(UserSETag))
        {
            ES2.Save(0.3f, UserSETag);
        }
        return ES2.Load<float>(UserSETag);
    }
    public void SetVoiceValue(float _value)
    {
        ES2.Save(_value, UserVOICETag);
    }
    public float GetVoiceValue()
    {
        if (!ES2.Exists(UserVOICETag))
        {
            ES2.Save(1f, UserVOICETag);
        }
        return ES2.Load<float>(UserVOICETag);
    }
    #endregion

    #region Push
    public void SetPushValue(bool _value)
    {
        ES2.Save(_value, UserPushTag);
    }
    public bool GetPushValue()
    {
        if (!ES2.Exists(UserPushTag))
        {
            // Push notifications default to enabled on first read.
            ES2.Save(true, UserPushTag);
        }
        return ES2.Load<bool>(UserPushTag);
    }
    #endregion

    #region Event
    public void AddEventPoint(string _eventcode, int _eventPoint)
    {
        int _point = GetEventPoint(_eventcode);
        _point += _eventPoint;

        // The key is built directly from the event code, so codes share a namespace with the fixed
        // tags. For example, the code "FISH_POINT" produces the same key as FishPointTag.
        ES2.Save(_point, SavePrefix + _eventcode + SaveOption);
    }
    public int GetEventPoint(string _eventcode)
    {
        if (!ES2.Exists(SavePrefix + _eventcode + SaveOption))
        {
            ES2.Save(0, SavePrefix + _eventcode + SaveOption);
        }
        return ES2.Load<int>(SavePrefix + _eventcode + SaveOption);
    }
    public void SetEventReward(string _eventRewardCoad, bool _value)
    {
        // Reward flags use the same key scheme as event points. A string used as both an event
        // code and a reward code would store an int and a bool under one key.
        ES2.Save(_value, SavePrefix + _eventRewardCoad + SaveOption);
    }
    public bool GetEventReward(string _eventRewardCoad)
    {
        if (!ES2.Exists(SavePrefix + _eventRewardCoad + SaveOption))
        {
            ES2.Save(false, SavePrefix + _eventRewardCoad + SaveOption);
        }
        return ES2.Load<bool>(SavePrefix + _eventRewardCoad + SaveOption);
    }
    #endregion

    #region TutorialFase
    public void SetTutorialFase(int _fase)
    {
        ES2.Save(_fase, TutorialNumTag);
    }
    public int GetTutorialFase()
    {
        if (!ES2.Exists(TutorialNumTag))
        {
            ES2.Save(0, TutorialNumTag);
        }
        // Defaults to phase 0 on first read. Setting it accepts any int.
        return ES2.Load<int>(TutorialNumTag);
    }
    #endregion

    #region Profile
    public bool GetPolycy()
    {
        if (!ES2.Exists(UserPolycyTag))
        {
            // Defaults to false. SetPolycy only ever stores true, and no method here resets it.
            ES2.Save(false, UserPolycyTag);
        }
        return ES2.Load<bool>(UserPolycyTag);
    }
    public void SetPolycy()
    {
        ES2.Save(true, UserPolycyTag);
    }
    #endregion
    #region Boost

    #region いけすブースト

    public void SetPondBoost(DateTime _date)
    {
        // On the first set, the stored time is moved back two hours, so the one-hour check in
        // IsPondBoostRevival is already true right after first use. Example: first set at 12:00
        // stores 10:00, and at 12:00 the elapsed time is 2h. Later sets store the exact time.
        if(GetPondBoost() == DateTime.MinValue){
            ES2.Save(_date.AddHours(-2), U_PondBoostRevartTag);
        }else{
             ES2.Save(_date, U_PondBoostRevartTag);
        }
    }
    public DateTime GetPondBoost()
    {
        if (!ES2.Exists(U_PondBoostRevartTag))
        {
            // MinValue marks "never used" and makes the elapsed time huge, so revival reports
            // true.
            ES2.Save(DateTime.MinValue, U_PondBoostRevartTag);
        }
        return ES2.Load<DateTime>(U_PondBoostRevartTag);
    }

    public bool IsPondBoostRevival()
    {
        // Uses local DateTime.Now. If the clock moves before the stored time, the elapsed time is
        // negative and this returns false.
        TimeSpan _elapsedtime = DateTime.Now - GetPondBoost();
        Debug.Log("経過時間" + _elapsedtime.TotalHours);
        // Strictly more than one hour; exactly one hour is still false.
        if (_elapsedtime.TotalHours > 1)
        {
            return true;
        }
        return false;
    }
    public void DeleatePondBoost(){
        
        // After deletion the next GetPondBoost recreates MinValue, so the next SetPondBoost
        // backdates again.
        ES2.Delete(U_PondBoostRevartTag);
    }

    #endregion

    #region フリックブースト

    public void SetFrickBoost(DateTime _date)
    {
        // Same first-use backdating as the pond boost: two hours back on the first set, so the
        // one-hour revival check passes at once.
        if(GetFrickBoost() == DateTime.MinValue){
            ES2.Save(_date.AddHours(-2), U_FrickBoostRevartTag);
        }else{
             ES2.Save(_date, U_FrickBoostRevartTag);
        }
    }
    public DateTime GetFrickBoost()
    {
        if (!ES2.Exists(U_FrickBoostRevartTag))
        {
            ES2.Save(DateTime.MinValue, U_FrickBoostRevartTag);
        }
        return ES2.Load<DateTime>(U_FrickBoostRevartTag);
    }

    public bool IsFrickBoostRevival()
    {
        TimeSpan _elapsedtime = DateTime.Now - GetFrickBoost();
        Debug.Log("経過時間" + _elapsedtime.TotalHours);
        if (_elapsedtime.TotalHours > 1)
        {
            return true;
        }
        return false;
    }
     public void DeleateFrickBoost(){
        
        ES2.Delete(U_FrickBoostRevartTag);
    }
    #endregion

    #region ガチャブースト
    public void SetGachaBoost(DateTime _date)
    {
        // Same first-use backdating as the pond and flick boosts.
        if(GetGachaBoost() == DateTime.MinValue){
            ES2.Save(_date.AddHours(-2), U_GachaBoostRevartTag);
        }else{
             ES2.Save(_date, U_GachaBoostRevartTag);
        }
    }
    public DateTime GetGachaBoost()
    {
        if (!ES2.Exists(U_GachaBoostRevartTag))
        {
            ES2.Save(DateTime.MinValue, U_GachaBoostRevartTag);
        }
        return ES2.Load<DateTime>(U_GachaBoostRevartTag);
    }

    public bool IsGachaBoostRevival()
    {
        TimeSpan _elapsedtime = DateTime.Now - GetGachaBoost();
        // Same strict one-hour threshold as the other boosts, without logging.
        if (_elapsedtime.TotalHours > 1)
        {
            return true;
        }
        return false;
    }
     public void DeleateGachaBoost(){

        ES2.Delete(U_GachaBoostRevartTag);
    }
    #endregion

    #region アイテム使用履歴

    //アイテムの使用履歴を保存
    public void SetFrickExtraItem(int _num)
    {
        // Key is the prefix, the number, then the option suffix, e.g. _num 2 gives a key
        // containing "USER_FRICKEXTRA2". Each number is a separate flag.
        ES2.Save(true, U_FrickExtraTag + _num + SaveOption);
    }
    //アイテムの使用履歴を取得
    public bool GetIsUsedFrickExtraItem(int _num)
    {
        if (!ES2.Exists(U_FrickExtraTag + _num + SaveOption))
        {
            ES2.Save(false, U_FrickExtraTag + _num + SaveOption);
        }
        return ES2.Load<bool>(U_FrickExtraTag + _num + SaveOption);
    }
    //アイテムの使用履歴をリセット
    public void ResetFrickExtraItem()
    {
        // Only slots 0, 1 and 2 are cleared; flags saved under any other number survive the reset.
        for (int i = 0; i < 3; i++)
        {
            ES2.Delete(U_FrickExtraTag + i + SaveOption);
        }
    }

    #endregion
    #endregion

    #region 生簀所持上限設定
    //現在の生簀の所持上限
    public int GetPictureMaxHolder(string _pondName){
         if (!ES2.Exists(UserPondHolderTag + _pondName + SaveOption))
        {
            // Each pond name has its own key, defaulting to a limit of 1 on first read.
            ES2.Save(1,UserPondHolderTag + _pondName + SaveOption);
        }
        return ES2.Load<int>(UserPondHolderTag + _pondName + SaveOption);
    }
    //生簀の上限を上げる
    public void AddPictureHolder(string _pondName){
        int _maxNum = GetPictureMaxHolder(_pondName);
        // Raises the limit by exactly one with no upper bound.
        _maxNum++;
        UnityEngine.Debug.Log(_pondName + "の最大保有数は" + _maxNum);
        ES2.Save(_maxNum,UserPondHolderTag + _pondName + SaveOption);
    }
    #endregion
}
