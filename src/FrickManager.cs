/*
 * Runs one round of the flick capture game: Awake makes this the static instance, picks spawn caps
 * from the weather, clears its per-round lists and builds per-species tables from FrickCore's
 * species list. Species are drawn by weighted random over cumulative weights, with rare ones
 * boosted by pond rank; when a unique list is configured, it is drawn from instead about 80% of
 * the time. Init pre-generates a queue of creature descriptions. GetFrickCreatureInfo hands out
 * the front of that queue and refills it, and AddCapture records each catch. FrickEnd runs once:
 * it saves mission progress, writes results into FrickCore and CollectionCore, awards points,
 * deletes used items and shows the result panel after a delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FrickManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake so other scripts reach the current round's manager; a later instance's
    /// Awake replaces it.
    /// </summary>
    public static FrickManager main;
    /// <summary>
    /// Prefab instantiated by CreateCaptures, which reads a FrickObject component from each
    /// instance.
    /// </summary>
    public GameObject m_CreatureObject;

    /// <summary>
    /// Total catches this round, zeroed by Reset; AddCapture fires milestone animations when it
    /// equals exactly 10, 50 or 100.
    /// </summary>
    public int m_CaptureCount;

    //ミッション状態
    private bool m_IsMission;

    public FrickTimer m_FrickTimer;

    public FrickCommemt m_FrickComment;

    public FrickCharAnimation m_FrickCharAnimation;

    /// <summary>
    /// Set by SettingCreatureMaxCap to 1500–2499 under severe weather, otherwise 2500–4999, because
    /// the int Random.Range excludes its upper bound.
    /// </summary>
    public int m_CreatureMaxCap;   //生き物のMaxcap

    public int m_RareCreatureMaxCap;   //レア生物のMaxcap

    /// <summary>
    /// AddCapture decrements it for catches with rarity above 5; UpdateTextInfo shows the rare
    /// label while it is above zero.
    /// </summary>
    public int m_RareCreatureCounter;  //レア生物の生成カウンター

    /// <summary>
    /// Raised each time a creature description is generated (queued or boss) and lowered on each
    /// capture, so it also counts creatures still waiting in the queue.
    /// </summary>
    public int m_TotalCount;    //画面内オブジェクトの数

    /// <summary>
    /// Moves with m_TotalCount: the generated weight is added at creation and the caught weight is
    /// subtracted in AddCapture.
    /// </summary>
    public float m_TotalWeight; //画面内の生き物の総重量

    [SerializeField] private Text m_TotalCountText;

    [SerializeField] private Text m_TotalWeightText;

    [SerializeField] private Text m_RareText;

    /// <summary>
    /// Species list with appearance weights; a species' position here is the index shared by
    /// m_CreateCollectionData, m_PercentList, m_CaptureNum, m_CreateCapturesNumber, the size and
    /// weight records and m_CharAnimCountList.
    /// </summary>
    public List<FrickCore.FrickData> m_CreateCaptures = new List<FrickCore.FrickData>();
    /// <summary>
    /// CollectionData for each species, in the same order as m_CreateCaptures, filled by
    /// FetchCreatureSprites.
    /// </summary>
    public List<CollectionData> m_CreateCollectionData = new List<CollectionData>();   //捕獲予定リスト

    /// <summary>
    /// Every object made by CreateCaptures, kept so SetCaptureType can switch all of them to a new
    /// action.
    /// </summary>
    public List<FrickObject> m_InstantiateObject = new List<FrickObject>();   //生成した生き物オブジェクト

    /// <summary>
    /// Item identifier passed to FrickStart; FrickEnd deletes that item from ItemCore.
    /// </summary>
    private string m_FrickItemPass;

    /// <summary>
    /// Boost identifier passed to FrickStart; FrickEnd deletes it unless it is the string "None".
    /// </summary>
    private string m_FrickBoostPass;

    /// <summary>
    /// True between FrickStart and FrickEnd; read through IsPlaying.
    /// </summary>
    private bool m_IsPlaying;

    /// <summary>
    /// Starts as Tap in Awake and changes through SetCaptureType.
    /// </summary>
    private CaptureItem.CaptureType m_CaptureType;

    //取得魚パネル
    [SerializeField] FrickFishPointText m_FrickFishPoint;   //トータルポイントを表示するテキスト

    //タイル
    public List<string> m_CreateCapturesNumber = new List<string>();

    //捕獲対象の捕獲確率
    public List<int> m_PercentList = new List<int>();

    //捕獲カウント
    private List<int> m_CaptureNum = new List<int>();

    /// <summary>
    /// Running point total that AddFishPoint accumulates and pushes to the point display.
    /// </summary>
    private int m_GetFishPoint;

    //生き物ストレージオブジェクト
    [SerializeField] GameObject m_StorageObject;

    /// <summary>
    /// Current uniform scale of the storage object; ScaleStorage raises it and
    /// ScaleStorageAnimation shrinks it back.
    /// </summary>
    private float m_StorageScale;

    /// <summary>
    /// Set in Awake to 1.5 times the storage object's starting x scale.
    /// </summary>
    private float m_StorageMaxScale;

    /// <summary>
    /// The storage object's starting x scale, used as the resting size.
    /// </summary>
    private float m_StorageMinScale;

    //ゲージ
    [SerializeField] private Slider m_FeverGauge;

    /// <summary>
    /// Turned on for the length of the Fever coroutine.
    /// </summary>
    [SerializeField] private GameObject m_FeverObject;

    [SerializeField] private int m_FeverLimitCount;

    /// <summary>
    /// PushFever does nothing until this reaches 30, then resets it to zero.
    /// </summary>
    private int m_FeverCount;

    private bool m_IsFever;
    private Coroutine m_FeverCoroutine;

    //テストシーン
    [SerializeField] private bool m_IsTestScene;

    //ミッション
    public List<string> m_MissionTarget = new List<string>();
    /// <summary>
    /// Event mission targets, stored in the same order as EventCore's OnAir data, so list index i
    /// maps back to event slot i.
    /// </summary>
    public List<string> m_OnAirTarget = new List<string>();
    public List<string> m_MonthlyTarget = new List<string>();
    public List<string> m_MonthHeadTarget = new List<string>();
    /// <summary>
    /// One exponent per species, starting at 1; AddCapture advances it each time that species'
    /// catch count reaches a multiple of 10 to that power.
    /// </summary>
    private List<int> m_CharAnimCountList = new List<int>();

    //ボーナスリミット
    [SerializeField] Text m_WaveText;
    /// <summary>
    /// Shows how many waves remain until the boss wave; hidden when no boss round is set.
    /// </summary>
    [SerializeField] Text m_BossWaveText;

    /// <summary>
    /// Guards FrickEnd so its saving and item deletion run at most once.
    /// </summary>
    public bool m_FrickEnd;

    [SerializeField] private GameObject m_ResultObject;

    private bool m_IsPause;

    /// <summary>
    /// Queue of pre-generated creature descriptions; GetFrickCreatureInfo takes from the front and
    /// CreateCreature appends at the back.
    /// </summary>
    public List<FrickCreatureInfo> m_CreateCreatures = new List<FrickCreatureInfo>();
    /// <summary>
    /// Largest size caught per species this round, starting at 0 for each species.
    /// </summary>
    private List<float> m_CreatureMaxSizeList = new List<float>();
    private List<float> m_CreatureMaxWeightList = new List<float>();

    /// <summary>
    /// Best size on record per species, loaded from CollectionCore in SetCaptures and raised in
    /// memory by IsMaxSize.
    /// </summary>
    private List<float> m_CreatureMaxSizeRecode = new List<float>();

    /// <summary>
    /// When true, Awake skips scheduling the base UI.
    /// </summary>
    public bool m_IsTutorial;

    private void Awake()
    {
        // Set before anything else so methods called during setup can already reach the instance.
        main = this;

        m_IsPlaying = false;
        m_IsPause = false;

        m_CaptureType = CaptureItem.CaptureType.Tap;

        // The storage object's scale at load becomes the resting size the shrink animation returns
        // to.
        m_StorageScale = m_StorageObject.transform.localScale.x;

        m_StorageMinScale = m_StorageScale;

        m_StorageMaxScale = m_StorageScale * 1.5f;

        // Must precede Init only in reading weather from FrickCore; it does not depend on the
        // species lists.
        SettingCreatureMaxCap();

        // Reset clears the lists that DebugTest and SetCaptures fill, so it has to run before
        // both.
        Reset();

        // Runs before Init because SetCaptures only takes FrickCore's list when m_CreateCaptures
        // is still empty, so a test list built here is kept.
        DebugTest();

        Init();

        // In a test scene the result panel, opening voice and base UI are left alone; Start
        // instead runs the ready effect.
        if (m_IsTestScene) return;

        m_ResultObject.SetActive(false);

        // Invoke by method name, so renaming StartCall breaks this call without a compile error.
        Invoke("StartCall", 1.5f);

        if (!m_IsTutorial)
        {
            Invoke("CallBaseUI", 2.5f);
        }


    }

    void StartCall()
    {
        List<string> callList = new List<string>();
        // The list has a single entry, so the random pick always plays that one clip.
        callList.Add("44");
        SingletonMonoBehaviour<SoundVoiceManager>.Instance.RandomPlaySE(callList);
    }

    private void Start()
    {
        if (m_IsTestScene)
        {
            // DebugStart is passed as the callback to run when the ready effect finishes.
            ReadyEffect.main.StartEffect(DebugStart);
        }

    }

    //テストシーンのスタートを通知
    void DebugStart()
    {
        // Lets the spawner begin in a test scene; FrickEnd clears the same flag.
        FishSpawner.Instance.m_FishStart = true;
    }

    private void DebugTest()
    {
        //リスト拾ってこれなかった場合対策
        if (m_IsTestScene && SingletonMonoBehaviour<FrickCore>.Instance.m_CreateFrickObject.Count == 0)
        {
            // Reached only in a test scene when FrickCore supplied no species, so every collection
            // entry becomes a spawnable species.
            Debug.Log("何もないので生成します");

            //生成する生き物のデータを用意
            List<FrickCore.FrickData> createList = new List<FrickCore.FrickData>();
            List<CollectionData> cData = SingletonMonoBehaviour<CollectionCore>.Instance.GetAllCollectionData();
            for (int i = 0; i < cData.Count; i++)
            {
                Debug.Log(cData[i].collectionName + "出現確率" + cData[i].collectionAppers);
                // Each entry's collectionAppers value becomes its appearance weight.
                createList.Add(new FrickCore.FrickData(cData[i].collectionNumber, cData[i].collectionAppers));
            }

            m_CreateCaptures = createList;

            Debug.Log("DEBUG生物の数は" + m_CreateCaptures.Count);
        }

    }

    private void Update()
    {
        // Without a timer nothing is updated; outside test scenes updates also stop while the
        // timer is not running.
        if (m_FrickTimer == null) return;

        if (!m_FrickTimer.m_IsPlaying && !m_IsTestScene) return;


        UpdateFishApperTimer();
        ScaleStorageAnimation();
    }

    private void UpdateFishApperTimer()
    {
        // Shows the spawner's add timer as a fraction of its limit; e.g. timer 1.5 with limit 3
        // fills the gauge to 0.5.
        m_FeverGauge.value = FishSpawner.Instance.m_FishAddTimer / FishSpawner.Instance.m_FishAddLimit;
    }


    //ストレージ画像を拡大する
    public void ScaleStorage()
    {
        // Jumps straight to the maximum; the per-frame animation shrinks it back.
        m_StorageScale = m_StorageMaxScale;
    }

    private void ScaleStorageAnimation()
    {

        if (m_StorageScale > m_StorageMinScale)
        {
            // Shrinks by one scale unit per second of scaled time; e.g. from 1.5 back to 1.0 takes
            // half a second.
            m_StorageScale -= Time.deltaTime;
        }

        // Clamps the overshoot from the last subtraction so the object never ends smaller than its
        // resting size.
        if (m_StorageScale < m_StorageMinScale)
        {
            m_StorageScale = m_StorageMinScale;
        }

        m_StorageObject.transform.localScale = new Vector3(m_StorageScale, m_StorageScale, m_StorageScale);
    }

    //ベースUIを呼び出す
    public void CallBaseUI()
    {
        FrickWindow.main.CallBaseUI();
    }

    //ポーズ
    public void SwitchPause()
    {
        m_IsPause = !m_IsPause;

        if (m_IsPause)
        {
            // A time scale of zero freezes Time.deltaTime, so the storage animation and Fever
            // gauge stop while paused.
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }

    }

    //コメント送信
    public void SendComment(List<string> _commentList)
    {
        // The int Random.Range excludes the upper bound, so every comment can be picked; the list
        // must not be empty, or the index lookup fails.
        int rnd = Random.Range(0, _commentList.Count);
        m_FrickComment.CommentPlay(_commentList[rnd]);
    }

    //出現上限の設定
    void SettingCreatureMaxCap()
    {
        Weather weather = SingletonMonoBehaviour<FrickCore>.Instance.m_Weather;

        // Compares enum values, so HarvyRain and every Weather value declared after it count as
        // severe and get the lower cap with one rare.
        if (weather >= Weather.HarvyRain)
        {
            Debug.Log("天災あり");
            m_CreatureMaxCap = Random.Range(1500, 2500);
            m_RareCreatureMaxCap = 1;
        }
        else
        {
            Debug.Log("天災なし");
            m_CreatureMaxCap = Random.Range(2500, 5000);
            m_RareCreatureMaxCap = 10;
        }

    }

    //イベント内のボーナスを追加する
    public void SetExtraBoost(int _boostTime)
    {
        // Forwards the bonus time to the timer unchanged.
        m_FrickTimer.SetExtraBoost(_boostTime);
    }

    //Manager初期化
    public void Init()
    {
        // Outside test scenes an empty species list from FrickCore stops setup, so no tables or
        // queue are built.
        if (SingletonMonoBehaviour<FrickCore>.Instance.m_CreateFrickObject.Count == 0 &&
            !m_IsTestScene)
        {
            Debug.Log("Not Create Object Error");
            return;
        }

        //捕獲リストを設定
        SetCaptures(SingletonMonoBehaviour<FrickCore>.Instance.m_CreateFrickObject);

        //ミッションに設定されている生物の番号を取得する
        GetMissionTargetNumber();

        //捕獲リストの%を計算する
        CreatePercentList();

        //補正リストの%を計算する
        CorrectionPercentList();

        // A nonzero value marks a boss wave; UpdateWave subtracts the current wave from it to show
        // the waves remaining.
        if (SingletonMonoBehaviour<FrickCore>.Instance.m_IsBossRound != 0)
        {
            Debug.Log("ボスの出現反応あり");
        }
        else
        {
            m_BossWaveText.gameObject.SetActive(false);
        }

        // Fills the queue with 30 descriptions; CreateCreature refuses only when the queue already
        // holds more than 30.
        for (int i = 0; i < 30; i++)
        {
            CreateCreature(true);
        }

        UpdateTextInfo();
    }

    /// <summary>
    /// Big means collectionSize.x of at least 2.
    /// </summary>
    bool CheckBigFish(Vector2 _size)
    {
        if (_size.x >= 2)
        {
            return true;
        }

        return false;
    }

    bool CheckMiddleFish(Vector2 _size)
    {
        // Middle covers x from 1 up to but not including 2; anything below 1 is small.
        if (_size.x >= 1 && _size.x < 2)
        {
            return true;
        }

        return false;
    }

    //大きさの制限がかからない小型の生物がリストにいるか
    bool HasSmallFish()
    {
        // Small species are never rerolled by the size limits in CreateCreature, so those rerolls
        // are only attempted when one exists; otherwise a big or middle draw is kept.
        return m_CreateCollectionData.Exists(c => !CheckBigFish(c.collectionSize) && !CheckMiddleFish(c.collectionSize));
    }

    //ユニーク配列から生物番号を取ってくる
    private int GetUniqueCaptureNumber()
    {
        // Weighted pick from FrickCore's unique list; e.g. weights 30 and 70 give bounds 30 and
        // 100, and a roll of 45 falls in the second bound.
        int maxPappers = 0;

        for (int i = 0; i < SingletonMonoBehaviour<FrickCore>.Instance.m_UniqueFrickObject.Count; i++)
        {
            maxPappers += SingletonMonoBehaviour<FrickCore>.Instance.m_UniqueFrickObject[i].createCreaturePercent;
        }

        List<int> percentList = new List<int>();
        int cumulative = 0;
        for (int i = 0; i < SingletonMonoBehaviour<FrickCore>.Instance.m_UniqueFrickObject.Count; i++)
        {
            cumulative += SingletonMonoBehaviour<FrickCore>.Instance.m_UniqueFrickObject[i].createCreaturePercent;
            percentList.Add(cumulative);
        }

        //確率からランダム
        int rnd = Random.Range(0, maxPappers);
        int before = 0;
        for (int i = 0; i < percentList.Count; i++)
        {
            // Half-open ranges: the first entry whose cumulative bound exceeds the roll wins, so
            // each entry's share equals its weight.
            if (before <= rnd && percentList[i] > rnd)
            {
                //該当ユニークリストの敵をコールするが
                //番号はMAIN配列を検索しなければならない
                for (int j = 0; j < m_CreateCaptures.Count; j++)
                {
                    // The unique list is matched by creature id against m_CreateCaptures, because
                    // every per-species table is indexed by position in the main list.
                    if (SingletonMonoBehaviour<FrickCore>.Instance.m_UniqueFrickObject[i].createCreatureId == m_CreateCaptures[j].createCreatureId)
                    {
                        Debug.Log(m_CreateCaptures[j].createCreatureId + "を返します");
                        return j;
                    }
                }

                // A unique id missing from the main list falls back to index 0.
                Debug.Log("LocationError");
                return 0;



            }

            before = percentList[i];
        }

        // Reached only when no bound exceeds the roll, as when all weights are zero; index 0 is
        // returned.
        Debug.Log("Error");
        return 0;
    }

    private int GetUniqueBossCaptureNumber()
    {
        // Same weighted pick as GetUniqueCaptureNumber, drawing from the unique boss list instead.
        int maxPappers = 0;

        for (int i = 0; i < SingletonMonoBehaviour<FrickCore>.Instance.m_UniqueBossObject.Count; i++)
        {
            maxPappers += SingletonMonoBehaviour<FrickCore>.Instance.m_UniqueBossObject[i].createCreaturePercent;
        }

        List<int> percentList = new List<int>();
        int cumulative = 0;
        for (int i = 0; i < SingletonMonoBehaviour<FrickCore>.Instance.m_UniqueBossObject.Count; i++)
        {
            cumulative += SingletonMonoBehaviour<FrickCore>.Instance.m_UniqueBossObject[i].createCreaturePercent;
            percentList.Add(cumulative);
        }

        //確率からランダム
        int rnd = Random.Range(0, maxPappers);
        int before = 0;
        for (int i = 0; i < percentList.Count; i++)
        {
            if (before <= rnd && percentList[i] > rnd)
            {
                //該当ユニークリストの敵をコールするが
                //番号はMAIN配列を検索しなければならない
                for (int j = 0; j < m_CreateCaptures.Count; j++)
                {
                    // The chosen boss is resolved to its index in m_CreateCaptures so the size,
                    // weight and stats tables can be read.
                    if (SingletonMonoBehaviour<FrickCore>.Instance.m_UniqueBossObject[i].createCreatureId == m_CreateCaptures[j].createCreatureId)
                    {
                        Debug.Log("ボス" + m_CreateCaptures[j].createCreatureId + "を返します");
                        return j;
                    }
                }

                Debug.Log("LocationError");
                return 0;

            }

            before = percentList[i];
        }

        Debug.Log("Error");
        return 0;
    }

    //生物を生成する
    void CreateCreature(bool _initSwitch)
    {
        // Allows the queue to reach 31 entries; above that, no description is added.
        if (m_CreateCreatures.Count > 30)
        {
            Debug.Log("これ以上の生物は生成できません");
            return;
        }

        bool check = false;
        if (SingletonMonoBehaviour<FrickCore>.Instance.m_UniqueFrickObject.Count > 0)
        {
            check = true;
        }

        //80%でユニーク判定
        int rndUnique = Random.Range(0, 10);
        // Roll 0–9 with the unique list chosen below 8, so 80% unique when a unique list exists,
        // otherwise always the main weighted list.
        int rndCapture = 0;
        if (rndUnique < 8 && check)
        {
            Debug.Log("ユニーク抽選します");
            rndCapture = GetUniqueCaptureNumber();
        }
        else
        {
            rndCapture = GetCreateCaptureNumber();
        }


        //大型魚が滞在制限がかかっていた場合はやり直し(制限のない小型の生物がいなければそのまま)
        if (CheckBigFish(m_CreateCollectionData[rndCapture].collectionSize) && _initSwitch && HasSmallFish())
        {
            // During the initial fill, big species are redrawn whenever a small species exists, so
            // the starting queue holds big ones only when the list has no small species.
            CreateCreature(true);
            return;
        }

        //大型魚の被キャッチ制限がかかっていた場合はもう1回作成
        if (CheckBigFish(m_CreateCollectionData[rndCapture].collectionSize) && FishSpawner.Instance.m_BigFishCount > 1 && HasSmallFish())
        {
            // After setup a big species is accepted only while the spawner's big count is 1 or
            // less; otherwise another draw is made with the same limits.
            CreateCreature(false);
            return;
        }

        //中型魚の制限がかかっていた場合はもう1回作成
        if (CheckMiddleFish(m_CreateCollectionData[rndCapture].collectionSize) && FishSpawner.Instance.m_MiddleFishCount > 2 && HasSmallFish())
        {
            // Middle species are likewise accepted only while the spawner's middle count is 2 or
            // less.
            CreateCreature(false);
            return;
        }


        //体長を決める
        float x = Random.Range(m_CreateCollectionData[rndCapture].collectionSizeData.min, m_CreateCollectionData[rndCapture].collectionSizeData.max);
        //体重を算出する
        float rate = Mathf.InverseLerp(m_CreateCollectionData[rndCapture].collectionSizeData.min, m_CreateCollectionData[rndCapture].collectionSizeData.max, x);
        //体重を算出する
        float calculateWeight = Mathf.Lerp(m_CreateCollectionData[rndCapture].collectionWeightData.min,
                                           m_CreateCollectionData[rndCapture].collectionWeightData.max,
                                           rate);

        //総重量を計算する
        m_TotalWeight += calculateWeight;
        // Weight follows size linearly: with size 1–3 and weight 2–10, size 2.5 gives rate 0.75
        // and weight 8; equal size bounds give rate 0, so the minimum weight.
        m_TotalCount++;
        //生物情報リストに追加する
        m_CreateCreatures.Add(new FrickCreatureInfo(m_CreateCollectionData[rndCapture].collectionName,
                                                    m_CreateCollectionData[rndCapture].collectionNumber,
                                                    rndCapture,
                                                    x,
                                                    calculateWeight,
                                                    m_CreateCollectionData[rndCapture].collectionRare,
                                                    m_CreateCollectionData[rndCapture].collectionComment,
                                                    m_CreateCollectionData[rndCapture].collectionPoint,
                                                    m_CreateCollectionData[rndCapture].collectionType,
                                                    m_CreateCollectionData[rndCapture].collectionPower,
                                                    m_CreateCollectionData[rndCapture].collectionSpeed,
                                                    m_CreateCollectionData[rndCapture].collectionSize,
                                                    m_CreateCollectionData[rndCapture].collectionShadow));

        if (CheckBigFish(m_CreateCollectionData[rndCapture].collectionSize))
        {
            // The spawner's size counters rise when a description is queued, not when an object
            // appears, and feed the limits checked above.
            FishSpawner.Instance.m_BigFishCount++;

            //イニシャルスポーンならリターン
            if (_initSwitch) return;
        }

        if (CheckMiddleFish(m_CreateCollectionData[rndCapture].collectionSize))
        {
            FishSpawner.Instance.m_MiddleFishCount++;
        }

        //初期スポーンの際はレア生物チェックをしない
        if (m_CreateCollectionData[rndCapture].collectionRare >= 2 && _initSwitch)
        {
            return;
        }

    }

    void GetMissionTargetNumber()
    {
        //添字がミッション枠の番号になるよう、空き枠は空文字で埋める
        for (int i = 0; i < 3; i++)
        {
            // Each of the 3 daily slots adds one entry, with an empty string for an unset slot, so
            // m_MissionTarget index i is mission slot i.
            if (SingletonMonoBehaviour<MissionCore>.Instance.CheckMission(i))
            {

                m_MissionTarget.Add(SingletonMonoBehaviour<MissionCore>.Instance.GetMission(i).missionTarget);
                // Marks that at least one daily mission is set this round.
                m_IsMission = true;
            }
            else
            {
                m_MissionTarget.Add(string.Empty);
            }
        }

        //イベントミッションの生物番号(イベントのデータと同じ順番)
        for (int i = 0; i < SingletonMonoBehaviour<EventCore>.Instance.m_OnAirData.Count; i++)
        {
            // Event targets keep the order of EventCore's data, and MissionUpdate and
            // MissionInform rely on that to use the same index.
            m_OnAirTarget.Add(SingletonMonoBehaviour<EventCore>.Instance.m_OnAirData[i].missionTarget);
        }
        for (int i = 0; i < SingletonMonoBehaviour<EventCore>.Instance.m_MonthHeadData.Count; i++)
        {
            m_MonthHeadTarget.Add(SingletonMonoBehaviour<EventCore>.Instance.m_MonthHeadData[i].missionTarget);
        }
        for (int i = 0; i < SingletonMonoBehaviour<EventCore>.Instance.m_MonthlyData.Count; i++)
        {
            m_MonthlyTarget.Add(SingletonMonoBehaviour<EventCore>.Instance.m_MonthlyData[i].missionTarget);
        }

    }

    bool CheckTargetCapture(string _id)
    {
        // True when the id belongs to a species spawnable this round; an empty daily slot matches
        // only if a species has an empty id.
        for (int i = 0; i < m_CreateCapturesNumber.Count; i++)
        {
            if (_id == m_CreateCapturesNumber[i])
            {
                return true;
            }
        }
        return false;
    }

    void MissionInform()
    {
        // Builds a text block of mission progress for this round's species.
        string sentence = "ミッション生物が潜んでいます!\n";

        if (m_OnAirTarget.Count > 0)
        {
            // Each event header is added whenever that event list is non-empty, even if none of
            // its targets spawn this round.
            sentence += "TVミッション\n";
            for (int i = 0; i < m_OnAirTarget.Count; i++)
            {
                if (!CheckTargetCapture(m_OnAirTarget[i])) continue;

                CollectionData cData = SingletonMonoBehaviour<CollectionCore>.Instance.GetCollectionData(m_OnAirTarget[i]);

                // Index i addresses both the target list and EventCore's data because they were
                // filled in the same order.
                MissionCore.MissionData data = SingletonMonoBehaviour<EventCore>.Instance.m_OnAirData[i];

                sentence += cData.collectionName + " " + data.missionCount + "/" + data.missionCountLimit + "\n";
            }
        }

        if (m_MonthHeadTarget.Count > 0)
        {
            sentence += "月頭ミッション\n";
            for (int i = 0; i < m_MonthHeadTarget.Count; i++)
            {
                if (!CheckTargetCapture(m_MonthHeadTarget[i])) continue;

                CollectionData cData = SingletonMonoBehaviour<CollectionCore>.Instance.GetCollectionData(m_MonthHeadTarget[i]);

                MissionCore.MissionData data = SingletonMonoBehaviour<EventCore>.Instance.m_MonthHeadData[i];

                sentence += cData.collectionName + " " + data.missionCount + "/" + data.missionCountLimit + "\n";
            }
        }


        if (m_MonthlyTarget.Count > 0)
        {
            sentence += "月一ミッション\n";
            for (int i = 0; i < m_MonthlyTarget.Count; i++)
            {
                if (!CheckTargetCapture(m_MonthlyTarget[i])) continue;

                CollectionData cData = SingletonMonoBehaviour<CollectionCore>.Instance.GetCollectionData(m_MonthlyTarget[i]);

                MissionCore.MissionData data = SingletonMonoBehaviour<EventCore>.Instance.m_MonthlyData[i];

                sentence += cData.collectionName + " " + data.missionCount + "/" + data.missionCountLimit + "\n";
            }
        }



        // The daily header is always added, whatever the slots hold.
        sentence += "デイリーミッション\n";
        for (int i = 0; i < m_MissionTarget.Count; i++)
        {
            if (!CheckTargetCapture(m_MissionTarget[i])) continue;

            CollectionData cData = SingletonMonoBehaviour<CollectionCore>.Instance.GetCollectionData(m_MissionTarget[i]);

            // Daily progress is read back from the mission slot whose index matches the target's
            // position.
            MissionCore.MissionData data = SingletonMonoBehaviour<MissionCore>.Instance.GetMission(i);

            sentence += cData.collectionName + " " + data.missionCount + "/" + data.missionCountLimit + "\n";
        }
    }


    //捕獲対象の初期%を計算する
    void CreatePercentList()
    {
        // Turns weights into running totals; e.g. weights 10, 5, 20 become 10, 15, 35, and the
        // last value is the total for the roll.
        int percent = 0;
        for (int i = 0; i < m_CreateCaptures.Count; i++)
        {
            percent += m_CreateCaptures[i].createCreaturePercent;
            Debug.Log("捕獲対象1 :" + percent + "%");
            m_PercentList.Add(percent);
        }
    }

    //%リストを補正する
    void CorrectionPercentList()
    {
        // Rare species, those with collectionRare above 1, have their appearance rate multiplied
        // by the pond rank, and every later cumulative bound moves up by what was added. This has
        // to run after CreatePercentList has filled the list to the same length.
        int added = 0;
        for (int i = 0; i < m_CreateCollectionData.Count; i++)
        {
            //レアはエリアランク補正
            if (m_CreateCollectionData[i].collectionRare > 1)
            {
                // With bounds 10, 15, 35, only the second species rare and pond rank 3, 5 × 2 = 10
                // is added from index 1 onward, giving 10, 25, 45; rank 1 adds nothing.
                added += m_CreateCaptures[i].createCreaturePercent * (SingletonMonoBehaviour<FrickCore>.Instance.m_PondRank - 1);
            }
            m_PercentList[i] += added;
        }

    }

    //初期化
    public void Reset()
    {
        // Clears capture counts, weights, species, spawned object references, mission targets and
        // size and weight records so the append-only setup steps start from empty.
        m_CaptureNum.Clear();

        m_PercentList.Clear();

        m_CreateCaptures.Clear();

        m_InstantiateObject.Clear();

        m_IsMission = false;
        m_MissionTarget.Clear();

        m_MonthlyTarget.Clear();
        m_MonthHeadTarget.Clear();
        m_OnAirTarget.Clear();
        m_CreatureMaxSizeRecode.Clear();
        m_CreatureMaxSizeList.Clear();
        m_CreatureMaxWeightList.Clear();

        // Empty identifiers mean no items are recorded until FrickStart supplies them.
        m_FrickItemPass = string.Empty;
        m_FrickBoostPass = string.Empty;

        m_CaptureCount = 0;
    }

    void FetchCreatureSprites(List<FrickCore.FrickData> _fdata)
    {
        // Cleared first so each entry lines up with the species at the same index in the list
        // passed in.
        m_CreateCollectionData.Clear();
        for (int i = 0; i < _fdata.Count; i++)
        {
            // Resolves each species id to its full collection entry, which CreateCreature and
            // GetBossCreatureInfo read for size, weight and stats.
            CollectionData cData = SingletonMonoBehaviour<CollectionCore>.Instance.GetCollectionData(_fdata[i].createCreatureId);

            m_CreateCollectionData.Add(cData);
        }

        Debug.Log("生物種類" + m_CreateCollectionData.Count);
    }

    //捕獲リストを受け取る
    public void SetCaptures(List<FrickCore.FrickData> _fdata)
    {
        Debug.Log("生物を生成しています");

        // The incoming list is adopted only when none is set, so a test list from DebugTest wins;
        // adopting it shares the same list object with the caller.
        if (m_CreateCaptures.Count == 0)
        {
            m_CreateCaptures = _fdata;
        }

        //リストに乗っている生物を取得する
        FetchCreatureSprites(m_CreateCaptures);


        // Appends one entry per species to each parallel table: zero catches, the stored best
        // size, zero round records, the id and an animation exponent of 1.
        foreach (FrickCore.FrickData data in m_CreateCaptures)
        {
            m_CaptureNum.Add(0);

            m_CreatureMaxSizeRecode.Add(SingletonMonoBehaviour<CollectionCore>.Instance.GetCreatureMaxSize(data.createCreatureId));

            m_CreatureMaxSizeList.Add(0f);

            m_CreatureMaxWeightList.Add(0f);

            m_CreateCapturesNumber.Add(data.createCreatureId);

            // Starting at 1 makes the first threshold 10 catches in AddCapture.
            m_CharAnimCountList.Add(1);
        }
    }

    //捕獲行動を変える
    public void SetCaptureType(CaptureItem.CaptureType _type, int _power)
    {
        // The enum's integer value selects the action in ActionControll, so the enum order must
        // match what SwitchAction expects.
        m_CaptureType = _type;
        ActionControll.main.SwitchAction((int)_type);
        ActionControll.main.SetPower(_power);

        foreach (FrickObject obj in m_InstantiateObject)
        {
            // Objects already spawned switch immediately; objects made later are not updated here.
            obj.SetCaptureAction(_type);
        }
    }

    //リストからランダムに生き物番号を渡す
    private int GetCreateCaptureNumber()
    {
        //補正後の累計が上限
        int maxPappers = m_PercentList[m_PercentList.Count - 1];

        //確率からランダム
        int rnd = Random.Range(0, maxPappers);
        // Rolls 0 up to the last corrected bound; e.g. bounds 10, 25, 45 give a roll of 0–44, and
        // a roll of 12 lands on index 1, a 15-in-45 chance.
        int before = 0;
        for (int i = 0; i < m_PercentList.Count; i++)
        {
            // The first bound above the roll wins; an empty list fails earlier, when the last
            // element is read.
            if (before <= rnd && m_PercentList[i] > rnd)
            {
                return i;
            }

            before = m_PercentList[i];
        }

        // Reached only when no bound exceeds the roll, as when every weight is zero; index 0 is
        // returned.
        Debug.Log("Error");
        return 0;
    }

    public Sprite GetListCollectionSprite(int _number)
    {
        // Takes a species index, not a creature id.
        return m_CreateCollectionData[_number].collectionSprite;
    }

    public void UpdateWave(int _waveCount)
    {
        m_WaveText.text = "WAVE " + _waveCount;

        if (SingletonMonoBehaviour<FrickCore>.Instance.m_IsBossRound != 0)
        {
            // E.g. a boss at wave 5 while on wave 3 shows 2.
            int nokori = SingletonMonoBehaviour<FrickCore>.Instance.m_IsBossRound - _waveCount;
            m_BossWaveText.text = nokori.ToString();
        }
        else
        {
            m_BossWaveText.gameObject.SetActive(false);
        }
    }

    //生物情報を渡す
    public FrickCreatureInfo GetFrickCreatureInfo()
    {
        // The queue must be non-empty; one description is taken and one generated, so the queue
        // length stays unchanged.
        FrickCreatureInfo _info = m_CreateCreatures[0];
        m_CreateCreatures.RemoveAt(0);
        // The refill uses the after-setup size limits, which check the spawner's current big and
        // middle counts.
        CreateCreature(false);
        return _info;

    }

    /// <summary>
    /// About 80% of the time a local boss is chosen when one is configured. Otherwise main-list
    /// species are drawn until a big one comes up; if the list has no big species, the first one
    /// drawn is kept. The boss is returned directly and never enters m_CreateCreatures, but it still
    /// adds to the totals.
    /// </summary>
    public FrickCreatureInfo GetBossCreatureInfo()
    {
        bool check = false;
        if (SingletonMonoBehaviour<FrickCore>.Instance.m_UniqueBossObject.Count > 0)
        {
            check = true;
        }
        else
        {
            Debug.Log("ローカスボスが設定されていません");
        }

        //80%でユニーク判定
        int rndUnique = Random.Range(0, 10);
        // The same 0–9 roll as CreateCreature, so a local boss is picked on 0–7.
        Debug.Log("rnd =" + rndUnique);
        int rndCapture = 0;
        if (rndUnique < 8 && check)
        {
            Debug.Log("ローカルボス");
            rndCapture = GetUniqueBossCaptureNumber();
        }
        else
        {
            Debug.Log("それ以外ボス");
            // Clearing the flag sends a main-list draw through the big-only loop below, while a
            // unique boss is kept whatever its size.
            check = false;
            rndCapture = GetCreateCaptureNumber();
        }

        if (!check)
        {
            // Each pass redraws with the normal weights, so among big species the odds stay
            // proportional to their corrected weights.
            while (!CheckBigFish(m_CreateCollectionData[rndCapture].collectionSize) && m_CreateCollectionData.Exists(c => CheckBigFish(c.collectionSize)))
            {
                rndCapture = GetCreateCaptureNumber();
            }

        }


        //体長を決める
        float x = Random.Range(m_CreateCollectionData[rndCapture].collectionSizeData.min, m_CreateCollectionData[rndCapture].collectionSizeData.max);
        //体重を算出する
        float rate = Mathf.InverseLerp(m_CreateCollectionData[rndCapture].collectionSizeData.min, m_CreateCollectionData[rndCapture].collectionSizeData.max, x);
        //体重を算出する
        float calculateWeight = Mathf.Lerp(m_CreateCollectionData[rndCapture].collectionWeightData.min,
                                           m_CreateCollectionData[rndCapture].collectionWeightData.max,
                                           rate);

        //総重量を計算する
        m_TotalWeight += calculateWeight;
        // Unlike CreateCreature, the spawner's big and middle counters are left unchanged for a
        // boss.
        m_TotalCount++;
        //生物情報を作成する
        FrickCreatureInfo _info = new FrickCreatureInfo(m_CreateCollectionData[rndCapture].collectionName,
                                                        m_CreateCollectionData[rndCapture].collectionNumber,
                                                        rndCapture,
                                                        x,
                                                        calculateWeight,
                                                        m_CreateCollectionData[rndCapture].collectionRare,
                                                        m_CreateCollectionData[rndCapture].collectionComment,
                                                        m_CreateCollectionData[rndCapture].collectionPoint,
                                                        m_CreateCollectionData[rndCapture].collectionType,
                                                        m_CreateCollectionData[rndCapture].collectionPower,
                                                        m_CreateCollectionData[rndCapture].collectionSpeed,
                                                        m_CreateCollectionData[rndCapture].collectionSize,
                                                        m_CreateCollectionData[rndCapture].collectionShadow);

        return _info;

    }

    //捕獲オブジェクトを作る
    void CreateCaptures()
    {
        //ランダムな座標を決める
        float ranX = Random.Range(-2.5f, 2.5f);
        // Objects start at (1000, 1000, 0), well away from the play area, until something moves
        // them.
        float ranY = Random.Range(-3.0f, 3.0f);
        Vector3 spawnPos = new Vector3(1000, 1000, 0f);

        //捕獲オブジェクトを作成する
        GameObject obj = Instantiate(m_CreatureObject, spawnPos, Quaternion.identity);
        // Parenting under the manager keeps spawned creatures in its hierarchy.
        obj.transform.SetParent(this.transform);

        // Each object receives the front queue entry, so the queue's order sets spawn order.
        FrickObject temp = obj.GetComponent<FrickObject>();

        //生物情報を送る
        temp.SetFrickCreatureData(GetFrickCreatureInfo());

        //生成したオブジェクトを参照リストに保存
        m_InstantiateObject.Add(temp);
    }

    //捕獲リミット分生物オブジェクトを生成する
    void CreateMaxLimitCaptures()
    {
        // Makes 25 objects, each taking one description and triggering one refill.
        for (int i = 0; i < 25; i++)
        {
            CreateCaptures();
        }
    }

    //初回取得かを返す
    public bool IsFirstGet(int _number)
    {
        // Counts only this round's catches, not the collection total.
        if (m_CaptureNum[_number] == 0)
        {
            return true;
        }

        return false;
    }

    public bool IsMaxSize(int _number, float _size)
    {
        // Strictly greater: equalling the record returns false. A new best is stored at once, so
        // later catches compare against it.
        if (_size > m_CreatureMaxSizeRecode[_number])
        {
            m_CreatureMaxSizeRecode[_number] = _size;
            return true;
        }

        return false;
    }

    //捕獲時カウントを増やす
    public void AddCapture(int _number, float _size, float _weight, int _rare,string _name)
    {
        //捕獲した生き物の数と捕獲時間を確認する
        m_CaptureNum[_number]++;

        // The caller passes the species index plus the caught size, weight, rarity and name.
        m_TotalCount--;
        m_TotalWeight -= _weight;
        m_CaptureCount++;

        // Keeps the largest size and weight caught this round, which FrickEnd saves.
        m_CreatureMaxSizeList[_number] = Mathf.Max(m_CreatureMaxSizeList[_number], _size);
        m_CreatureMaxWeightList[_number] = Mathf.Max(m_CreatureMaxWeightList[_number], _weight);

        //若干意味ない。
        if (_rare > 5) m_RareCreatureCounter--;

        //ここからアニメ展開

        //毎回捕まる数
        int loopCount = 1;

        // Computes 10 to the power of the species exponent; with the exponent at 1 this is 10.
        for (int i = 0; i < m_CharAnimCountList[_number]; i++)
        {
            loopCount *= 10;
        }


        // Catches rise by one at a time, so each milestone fires once per round.
        if (m_CaptureCount == 10)
        {
            m_FrickCharAnimation.SetAnimation("1", "10匹 救出突破!!", string.Empty);
        }
        else if (m_CaptureCount == 50)
        {
            m_FrickCharAnimation.SetAnimation("2", "50匹 救出突破!!", string.Empty);
        }
        else if (m_CaptureCount == 100)
        {
            m_FrickCharAnimation.SetAnimation("3", "100匹 救出突破!!", string.Empty);
        }


        // E.g. the 10th catch of a species matches 10 and raises its exponent to 2, so the next
        // check needs a multiple of 100.
        if (m_CaptureNum[_number] % loopCount == 0)
        {
            m_CharAnimCountList[_number]++;
        }

        UpdateTextInfo();
    }

    IEnumerator Fever()
    {
        // Runs for 3 seconds of scaled time, draining the gauge from 1 to 0, then ends the spawner
        // fever and resets the count and flags.
        m_IsFever = true;
        float feverlimit = 3.0f;
        float timer = 0;
        FishSpawner.Instance.FeverStart();
        m_FeverObject.SetActive(true);
        while (timer < feverlimit)
        {
            timer += Time.deltaTime;
            m_FeverGauge.value = 1 - timer / feverlimit;
            yield return null;
        }
        FishSpawner.Instance.FeverEnd();
        m_FeverObject.SetActive(false);
        m_FeverGauge.value = 0;
        m_FeverCount = 0;
        m_IsFever = false;
        m_FeverCoroutine = null;
    }

    public void PushFever()
    {
        // Needs 30 built-up points; below that the call does nothing.
        if (m_FeverCount < 30) return;

        FishSpawner.Instance.FeverStart();
        m_FeverCount = 0;
        UpdateTextInfo();
    }

    void UpdateTextInfo()
    {
        // Totals include creatures still queued as well as those on screen.
        m_TotalCountText.text = m_TotalCount + "匹";
        m_TotalWeightText.text = m_TotalWeight + "kg";

        if (m_RareCreatureCounter > 0)
        {
            m_RareText.text = "レア有";
        }
        else
        {
            m_RareText.text = "レア無";
        }
    }

    //ミッションゲージを更新する
    void MissionUpdate()
    {
        //TVコレクト
        if (m_OnAirTarget.Count > 0)
        {
            // For each event target, the matching species' catch count this round is saved to the
            // event slot with the target's index; targets not in this round's species save
            // nothing.
            for (int i = 0; i < m_OnAirTarget.Count; i++)
            {
                for (int j = 0; j < m_CreateCapturesNumber.Count; j++)
                {
                    if (m_OnAirTarget[i] == m_CreateCapturesNumber[j])
                    {
                        SingletonMonoBehaviour<EventCore>.Instance.SaveEventMission(EventCore.EventType.OnAir, i, m_CaptureNum[j]);
                    }
                }

            }
        }

        //月頭TVコレクト
        if (m_MonthHeadTarget.Count > 0)
        {
            for (int i = 0; i < m_MonthHeadTarget.Count; i++)
            {
                for (int j = 0; j < m_CreateCapturesNumber.Count; j++)
                {
                    if (m_MonthHeadTarget[i] == m_CreateCapturesNumber[j])
                    {
                        SingletonMonoBehaviour<EventCore>.Instance.SaveEventMission(EventCore.EventType.MonthHead, i, m_CaptureNum[j]);
                    }
                }

            }
        }

        //月間ミッション
        if (m_MonthlyTarget.Count > 0)
        {
            for (int i = 0; i < m_MonthlyTarget.Count; i++)
            {
                for (int j = 0; j < m_CreateCapturesNumber.Count; j++)
                {
                    if (m_MonthlyTarget[i] == m_CreateCapturesNumber[j])
                    {
                        SingletonMonoBehaviour<EventCore>.Instance.SaveEventMission(EventCore.EventType.Monthly, i, m_CaptureNum[j]);
                    }
                }

            }
        }

        // Daily slots are updated the same way, with the slot index taken from the position in
        // m_MissionTarget.
        for (int i = 0; i < m_MissionTarget.Count; i++)
        {
            for (int j = 0; j < m_CreateCapturesNumber.Count; j++)
            {
                if (m_MissionTarget[i] == m_CreateCapturesNumber[j])
                {
                    SingletonMonoBehaviour<MissionCore>.Instance.UpdateMission(i, m_CaptureNum[j]);
                }
            }

        }

        // Runs once after all slots are written, so event data refreshes a single time.
        SingletonMonoBehaviour<EventCore>.Instance.UpdateAllEventData();
    }

    //フリックゲーム開始
    public void FrickStart(string _frickitemPass, string _frickBoostPass)
    {
        // Update depends on the timer's own playing flag, so StartTimer is what starts the
        // per-frame updates.
        m_IsPlaying = true;
        m_FrickItemPass = _frickitemPass;
        m_FrickBoostPass = _frickBoostPass;

        m_FrickTimer.StartTimer();

    }

    //終了
    public void FrickEnd()
    {
        // A second call returns at once, so items are deleted and points awarded only once.
        if (m_FrickEnd) return;
        m_FrickEnd = true;
        m_IsPlaying = false;
        Debug.Log("フリックゲーム終了");

        // Mission progress is saved before the results are built.
        WarningEffect.main.EndSuggetion();
        //保存を行う
        MissionUpdate();

        //スコアパネル用
        string sentence = string.Empty;
        int getPoint = 0;

        //ここから生き物のデータ作成
        SingletonMonoBehaviour<FrickCore>.Instance.m_CaptureDataList.Clear();

        List<FrickCore.CaptureData> firstGetList = new List<FrickCore.CaptureData>();
        List<FrickCore.CaptureData> basicDataList = new List<FrickCore.CaptureData>();

        // Only species caught this round are sent to the next screen.
        for (int i = 0; i < m_CreateCaptures.Count; i++)
        {

            //捕獲が0のものは次画面へ送らなくていいので飛ばす
            if (m_CaptureNum[i] <= 0) continue;

            //初回取得かのフラグ
            bool first = false;
            // The first-catch check must come before UpdateTotalGetCount below, which adds this
            // round's catches to the collection total.
            if (SingletonMonoBehaviour<CollectionCore>.Instance.GetCreatureTotalCount(m_CreateCapturesNumber[i]) <= 0)
            {
                first = true;
            }

            FrickCore.CaptureData temp = new FrickCore.CaptureData(m_CreateCapturesNumber[i],
                                                                    m_CaptureNum[i],
                                                                    m_CreatureMaxSizeList[i],
                                                                    m_CreatureMaxWeightList[i],
                                                                    first);

            if (first)
            {
                firstGetList.Add(temp);
            }
            else
            {
                basicDataList.Add(temp);
            }
        }

        // First-time catches are listed before the rest in FrickCore's capture list.
        for (int i = 0; i < firstGetList.Count; i++)
        {
            SingletonMonoBehaviour<FrickCore>.Instance.m_CaptureDataList.Add(firstGetList[i]);
        }

        for (int i = 0; i < basicDataList.Count; i++)
        {
            SingletonMonoBehaviour<FrickCore>.Instance.m_CaptureDataList.Add(basicDataList[i]);
        }

        // Covers every species, caught or not; points are collection points times the count, e.g.
        // 5 points × 3 caught = 15.
        for (int i = 0; i < m_CaptureNum.Count; i++)
        {
            CollectionData cData = SingletonMonoBehaviour<CollectionCore>.Instance.GetCollectionData(m_CreateCaptures[i].createCreatureId);

            sentence += cData.collectionName + ": " + m_CaptureNum[i] + "匹: " +
                        cData.collectionPoint * m_CaptureNum[i] + "FP\n";

            getPoint += cData.collectionPoint * m_CaptureNum[i];

            // Collection totals and records are written by creature id, not by index.
            UpdateTotalGetCount(cData.collectionNumber, m_CaptureNum[i]);

            UpdateMaxSize(cData.collectionNumber, m_CreatureMaxSizeList[i]);

            UpdateMaxWeight(cData.collectionNumber, m_CreatureMaxWeightList[i]);
        }

        //ポイント更新
        SingletonMonoBehaviour<FrickCore>.Instance.m_GetFishPoint = getPoint;

        // The same total is stored in FrickCore for the result screen and added to the player's
        // points.
        SingletonMonoBehaviour<PlayerCore>.Instance.AddFishPoint(getPoint);

        //使用アイテム消す
        SingletonMonoBehaviour<ItemCore>.Instance.DeleateItem(m_FrickItemPass);

        // "None" marks that no boost was used.
        if (m_FrickBoostPass != "None")
        {
            SingletonMonoBehaviour<ItemCore>.Instance.DeleateItem(m_FrickBoostPass);
        }

        //音再生
        SingletonMonoBehaviour<SoundManager>.Instance.StopBgm();
        // Stops the spawner so no more creatures appear during the end effect.
        FishSpawner.Instance.m_FishStart = false;
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("8Rescure_RescureEnd");

        List<string> rollCallList = new List<string>();
        rollCallList.Add("51");
        rollCallList.Add("52");
        SingletonMonoBehaviour<SoundVoiceManager>.Instance.RandomPlaySE(rollCallList);

        //エフェクト再生
        PullOutComplateEffect.main.ComplateEffectStart("救出終了");

        // Waits 2.5 seconds of scaled time before showing the result panel.
        Invoke("DelaySceneChange", 2.5f);
    }

    void DelaySceneChange()
    {
        //リザルトを可視化
        SingletonMonoBehaviour<SoundManager>.Instance.PlayBgm("RescureResult");
        // Shows the result panel after the end effect has played.
        m_ResultObject.SetActive(true);
        SingletonMonoBehaviour<ActionLogCore>.Instance.LatestAction("FrickResultPlay");
    }

    void UpdateTotalGetCount(string _id, int _count)
    {
        // Adds the count to the stored total for this creature id.
        SingletonMonoBehaviour<CollectionCore>.Instance.UpdateCreatureTotalCount(_id, _count);
    }

    void UpdateMaxSize(string _id, float _size)
    {
        SingletonMonoBehaviour<CollectionCore>.Instance.UpdateCreatureMaxSize(_id, _size);
    }

    void UpdateMaxWeight(string _id, float _weight)
    {
        SingletonMonoBehaviour<CollectionCore>.Instance.UpdateCreatureMaxWeight(_id, _weight);
    }

    public void FishAction(Vector3 _pos)
    {

    }

    public bool IsPlaying()
    {
        // True only between FrickStart and FrickEnd.
        return m_IsPlaying;
    }

    public CaptureItem.CaptureType GetCaptureItem()
    {
        return m_CaptureType;
    }

    public void AddFishPoint(int _point)
    {
        // The display receives the running total, not the increment.
        m_GetFishPoint += _point;
        m_FrickFishPoint.SetTargetCount(m_GetFishPoint);
    }
}
