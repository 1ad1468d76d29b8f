/*
 * One entry in the map's pond list: it shows a pond's image, name, region and depth, marks the
 * pond locked or complete, and handles taps. SetInfomation stores the PondData and must run before
 * the other methods, because UpdateInfomation and SetFrickData key their lookups on the displayed
 * pond name. Tapping an unlocked entry runs MoveLocation, which closes the map list, pans the
 * camera and records the pond as picked. For a completed pond, MoveLocation also prepares the game
 * data so that MapPond.ChangeScene can start play directly.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using UnityEngine.UI;

public class MapPondContents : MonoBehaviour
{
    [SerializeField]
    Image m_PondImage;
    [SerializeField]
    Text m_PondName;
    [SerializeField]
    Text m_PondRegion;
    [SerializeField]
    Text m_PondAmountWater;

    Vector2 m_PondPosition;
    int m_PondNumber;

    [SerializeField]
    GameObject m_LockImage;
    /// <summary>
    /// Set from the unlock flag in SetInfomation; the parent reads it to place unlocked entries
    /// first.
    /// </summary>
    [HideInInspector]
    public bool m_InUnlock = false;

    Button m_Button;

    bool m_IsTap = false;

    PondData m_PondData;
    bool m_IsPondComplete = false;
    Animator m_Anim;
    [SerializeField]
    Sprite m_CompleteSprite;

    [SerializeField]
    GameObject m_WaterObject;

    [SerializeField]
    GameObject m_WaterParent;

    void Awake()
    {
        m_Button = GetComponent<Button>();
        m_Anim = GetComponent<Animator>();
    }

    /// <summary>
    /// Contentの情報を更新する
    /// </summary>
    public void UpdateInfomation()
    {
        // The pond name text is the key for the water amount, timer and trap lookups.
        float nowPondAmount = SingletonMonoBehaviour<PondCore>.Instance.GetPondAmountWater(m_PondName.text);
        float depth = Mathf.FloorToInt(m_PondData.depth);

        if (SingletonMonoBehaviour<TimeCore>.Instance.IsPondTimer(m_PondName.text) && SingletonMonoBehaviour<PondCore>.Instance.CheckTrapEnduranceTime(m_PondName.text))
        {
            GetComponent<Image>().sprite = m_CompleteSprite;
            m_Anim.SetBool("IsPlay", true);

            DateTime dt = SingletonMonoBehaviour<TimeCore>.Instance.GetTimer(m_PondName.text);
            TimeSpan ts = DateTime.Now - dt;

            // min holds the total elapsed seconds since the timer's stored time, and is compared
            // against the endurance time from PondCore.
            int min = (int)ts.TotalSeconds;

            int EnduranceTime = SingletonMonoBehaviour<PondCore>.Instance.GetTrapEnduranceTime(m_PondName.text);

            //拘束時間をオーバーしていたら
            if (min >= EnduranceTime)
            {
                m_Anim.SetBool("IsPlay", false);
                GetComponent<Image>().sprite = m_CompleteSprite;
            }
        }

        // A pond counts as complete once its water reaches the floored depth, so with depth 2.9 an
        // amount of 2 already completes it. This check runs last, so it overrides the animator
        // state set above.
        if (nowPondAmount >= depth)
        {
            m_IsPondComplete = true;
            m_Anim.SetBool("IsPlay", false);
            GetComponent<Image>().sprite = m_CompleteSprite;
        }
    }

    /// <summary>
    /// Contentの情報をセットする
    /// </summary>
    /// <param name="_pd"></param>
    /// <param name="_isUnlock"></param>
    public void SetInfomation(PondData _pd, bool _isUnlock)
    {
        m_PondData = _pd;

        m_PondImage.sprite = m_PondData.pondSprite;
        m_PondName.text = _pd.name;
        m_PondRegion.text = _pd.GetPrefectureName();
        m_PondAmountWater.text = _pd.depth.ToString();

        m_PondNumber = int.Parse(_pd.pondID);
        m_PondPosition = _pd.mapLocation;
        m_InUnlock = _isUnlock;
        m_LockImage.SetActive(!m_InUnlock);

        // Creates one water object per character of the depth text, minus one. Depth 150 prints as
        // "150", giving two objects; a decimal point also counts as a character.
        int LoopCount = (_pd.depth.ToString().Length) - 1;

        for (int i = 0; i < LoopCount; i++)
        {
            GameObject g = Instantiate(m_WaterObject, Vector3.zero, Quaternion.identity);
            g.transform.SetParent(m_WaterParent.transform);


            RectTransform r = g.GetComponent<RectTransform>();
            r.anchoredPosition3D = Vector3.zero;
            r.transform.localScale = Vector3.one;
        }

        //情報の更新
        UpdateInfomation();
    }

    void SetFrickData()
    {
        // An appearance event replaces the creature table with the event's data. Only the
        // non-event branch sets rank, unique data, boss unique data and weather.
        if (SingletonMonoBehaviour<EventCore>.Instance.CheckAppearanceEvent(m_PondName.text))
        {
            Debug.Log("イベント発生!");

            List<FrickCore.FrickData> _Frickdata = new List<FrickCore.FrickData>();

            for (int i = 0; i < SingletonMonoBehaviour<EventCore>.Instance.m_PassChangedFrickData.Count; i++)
            {
                _Frickdata.Add(SingletonMonoBehaviour<EventCore>.Instance.m_PassChangedFrickData[i]);
            }


            SingletonMonoBehaviour<FrickCore>.Instance.SetFrickData(_Frickdata);
        }
        else
        {
            WeatherCore.Prefecture _pre = m_PondData.prefecture;
            double _temperature = SingletonMonoBehaviour<WeatherCore>.Instance.GetNowTemperature(_pre);
            Weather _weather = SingletonMonoBehaviour<WeatherCore>.Instance.GetNowWeather(_pre);
            // The creature table is chosen from the pond's location and prefecture, plus that
            // prefecture's current temperature and weather.
            List<CollectionData> nowWeatherCollection = SingletonMonoBehaviour<CollectionCore>.Instance.GetCreatureCollectionDataList(m_PondData.longitude, m_PondData.latitude, m_PondData.prefecture, _temperature, _weather);
            List<FrickCore.FrickData> fList = new List<FrickCore.FrickData>();

            for (int i = 0; i < nowWeatherCollection.Count; i++)
            {
                fList.Add(new FrickCore.FrickData(nowWeatherCollection[i].collectionNumber, nowWeatherCollection[i].collectionAppers));
            }
            SingletonMonoBehaviour<FrickCore>.Instance.SetFrickData(fList);

            SingletonMonoBehaviour<FrickCore>.Instance.m_PondRank = m_PondData.pondRank;


            PondData pData = SingletonMonoBehaviour<PondCore>.Instance.GetPondData("PondData" + SingletonMonoBehaviour<EventCore>.Instance.m_MassGenerationData.pondId);

            // During a mass generation event at this pond, the unique data becomes that event's
            // single creature with an appearance value of 100, in place of the pond's own list.
            if (SingletonMonoBehaviour<EventCore>.Instance.m_MassGenerationData.isEvent && m_PondData.name == pData.name)
            {
                Debug.Log("大量発生イベント!"); 

                List<FrickCore.FrickData> _Frickdata = new List<FrickCore.FrickData>();
                _Frickdata.Add(new FrickCore.FrickData(SingletonMonoBehaviour<EventCore>.Instance.m_MassGenerationData.massGenerationCreature, 100));

                SingletonMonoBehaviour<FrickCore>.Instance.SetUniqueData(_Frickdata);
            }
            else
            {
                SingletonMonoBehaviour<FrickCore>.Instance.SetUniqueData(m_PondData.m_FrickDataList);
            }


            SingletonMonoBehaviour<FrickCore>.Instance.SetBossUniqueData(m_PondData.m_BossDataList);
            SingletonMonoBehaviour<FrickCore>.Instance.SetWeather(_weather);
        }


        // These steps run on both paths: they name the pond in FrickCore and PondCore and clear
        // the previous pond before the boss data is set.
        SingletonMonoBehaviour<CollectionCore>.Instance.GetAllUnlockData();


        SingletonMonoBehaviour<FrickCore>.Instance.m_PondName = m_PondName.text;
        SingletonMonoBehaviour<PondCore>.Instance.m_SetPondName = m_PondName.text;


        SingletonMonoBehaviour<PondCore>.Instance.DestroyLastPond();
        SingletonMonoBehaviour<FrickCore>.Instance.SetBossData(m_PondData.bossRound);
    }


    /// <summary>
    /// 地点へ移動する
    /// </summary>
    public void MoveLocation()
    {
        // A locked entry only shows its lock details; the picked pond and the camera stay as they
        // were.
        if (!m_InUnlock)
        {
            LockCanvas.main.SetLockPondInfo(m_PondData);
            SoundManager.Instance.PlaySe(SoundManager.SeType.General.Sentaku);
            return;
        }

        MapPondContentParent.main.ResetActiveTab();

        // MapPond.SetPondInfomation reads this picked pond.
        SingletonMonoBehaviour<PondCore>.Instance.m_PickPondData = m_PondData;

        MapList.main.SwtichMapList(false);
        MapList.main.SwitchMapMenu(false);
        MapCamera.main.SetTarget(m_PondPosition, 0,m_PondNumber);

        // The direct-play flag is set on every tap, replacing any value left from an earlier pond;
        // MapPond.ChangeScene branches on it.
        if (m_IsPondComplete)
        {
            SingletonMonoBehaviour<PondCore>.Instance.m_DirectFrickGame = true;
            SetFrickData();
        }
        else
        {
            SingletonMonoBehaviour<PondCore>.Instance.m_DirectFrickGame = false;
        }

        ActionLogCore.Instance.LatestAction(LogMessage.MapCommon.MapSelectPond);
    }

    /// <summary>
    /// タブのアクティブ状態をリセットする
    /// </summary>
    public void ResetActiveState()
    {
        m_IsTap = false;
    }

    /// <summary>
    /// pondDataを得る
    /// </summary>
    /// <returns></returns>
    public PondData GetPondData()
    {
        return m_PondData;
    }
}
