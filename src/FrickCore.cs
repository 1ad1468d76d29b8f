/*
 * Singleton holding per-session flick state that other code fills in: pond rank and name, weather,
 * fish points, boss state, three lists of creature ids with appearance percentages, and a list of
 * capture results. Each Set method for a list empties the old list object and replaces it with
 * fresh FrickData copies. Later edits to the source list, such as EventCore's appearance data,
 * therefore do not reach the stored entries.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FrickCore : SingletonMonoBehaviour<FrickCore>
{
    /// <summary>
    /// プールランク
    /// </summary>
    public int m_PondRank;

    /// <summary>
    /// 天気
    /// </summary>
    public Weather m_Weather;

    /// <summary>
    /// 獲得する魚類ポイント
    /// </summary>
    public Int32 m_GetFishPoint;

    public string m_PondName;

    /// <summary>
    /// Derived from m_IsBossRound by SetBossData.
    /// </summary>
    public bool m_IsBoss;
    public int m_IsBossRound;

    /// <summary>
    /// Pairs a creature id with its appearance percentage. EventAppearanceRate builds these from
    /// comma-separated server fields, and EventCore treats a null createCreatureId as an incomplete
    /// entry.
    /// </summary>
    [Serializable]
    public class FrickData
    {  
        /// <summary>
        /// 作成するクリエイチャー
        /// </summary>
        public string createCreatureId;
        
        /// <summary>
        /// クリエイチャーの出現率調整
        /// </summary>
        public int createCreaturePercent;

        //コンストラクタ
        public FrickData(string _id, int _percent)
        {
            createCreatureId = _id;
            createCreaturePercent = _percent;

        }
    }

    /// <summary>
    /// ユニークフリック実行値(複数の場合)
    /// </summary>
    public List<FrickData> m_CreateFrickObject = new List<FrickData>();

    /// <summary>
    /// ユニークフリック
    /// </summary>
    public List<FrickData> m_UniqueFrickObject = new List<FrickData>();

    /// <summary>
    /// ボス戦ユニークフリック
    /// </summary>
    public List<FrickData> m_UniqueBossObject = new List<FrickData>();


    /*=====================================================
    *　クリエイチャー獲得リスト(一時保存用
    *   creatureId      : 対象となるクリエイチャーID
    *   captureCount    : 捕獲数(保存していたものに加算処理は後で行う
    *   creatureMaxSize : 獲得したサイズ(サイズが最大値を超えていたら内部値をここのものに切り替える
    *   creatureMaxWeight: 獲得した重さ
    *   isFirstGet      : 初めてとった時だけtrue 
    *=====================================================*/
    [Serializable]
    public class CaptureData
    {
        public string creatureId;
        public int captureCount;
        public float creatureMaxSize;
        public float creatureMaxWeight;
        public bool isFirstGet;

        public CaptureData(string _id, int _count, float _mSize, float _mWeight, bool _first)
        {
            creatureId = _id; 
            captureCount = _count;
            creatureMaxSize = _mSize;
            creatureMaxWeight = _mWeight;
            isFirstGet = _first;
        }
    }


    public List<CaptureData> m_CaptureDataList = new List<CaptureData>();

    protected override void Init()
    {

    }

    #region FRICK_DATA

    /// <summary>
    /// ボスデータの取得
    /// </summary>
    /// <param name="_bossRound"></param>
    public void SetBossData(int _bossRound)
    {
        // 0 is the default round and means no boss. Any positive round, such as 2, sets m_IsBoss,
        // and negative values also count as no boss.
        m_IsBossRound = _bossRound;
        //初期値は0
        if (m_IsBossRound > 0)
        {
            m_IsBoss = true;
        }
        else
        {
            m_IsBoss = false;
        }
    }
    /// <summary>
    /// フリックするクリエイチャーのデータ
    /// </summary>
    /// <param name="_fData"></param>
    public void SetFrickData(List<FrickData> _fData)
    {
        // The old list is emptied in place before being replaced, so any other holder of that
        // object sees it become empty. The new list holds copies, so the caller's entries are not
        // shared.
        m_CreateFrickObject.Clear();
        List<FrickData> frickData = new List<FrickData>();
        for(int i = 0; i < _fData.Count; i++)
        {
            frickData.Add(new FrickData(_fData[i].createCreatureId, _fData[i].createCreaturePercent));
        }

        m_CreateFrickObject = frickData;

    }
    /// <summary>
    /// ユニークフリックのクリエイチャー
    /// </summary>
    /// <param name="_fdata"></param>
    public void SetUniqueData(List<FrickData> _fdata)
    {
        // Same empty-then-copy replacement as SetFrickData, applied to the unique list.
        m_UniqueFrickObject.Clear();
        List<FrickData> frickData = new List<FrickData>();
        for (int i = 0; i < _fdata.Count; i++)
        {
            frickData.Add(new FrickData(_fdata[i].createCreatureId, _fdata[i].createCreaturePercent));
        }

        m_UniqueFrickObject = frickData;

    }

    /// <summary>
    /// ボス戦フリックのクリエイチャー
    /// </summary>
    /// <param name="_fdata"></param>
    public void SetBossUniqueData(List<FrickData> _fdata)
    {
        // Same empty-then-copy replacement, applied to the boss list.
        m_UniqueBossObject.Clear();
        List<FrickData> frickData = new List<FrickData>();
        for (int i = 0; i < _fdata.Count; i++)
        {
            frickData.Add(new FrickData(_fdata[i].createCreatureId, _fdata[i].createCreaturePercent));
        }

        m_UniqueBossObject = frickData;
    }
    public void SetWeather(Weather _w)
    {
        m_Weather = _w;
    }
    #endregion

    //======================  クリエイチャー内部値  =======================
    #region CREATURE_VALUE
    public void ClearFrickData()
    {
        // Empties the current list object in place, which also empties it for any code holding a
        // reference to it.
        m_CreateFrickObject.Clear();
    }

    #endregion

}
