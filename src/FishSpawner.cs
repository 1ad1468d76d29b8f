/*
 * Drives fish spawning for the pond game. Fish come from an object pool, start at a random point
 * on one of the spawn lines, and head toward a random point in the centre area. Each frame it
 * first recycles fish that have finished their run, then adds a batch of up to eight fish every
 * m_FishAddLimit seconds, counting waves. Once the boss round is reached it switches to a boss
 * wave: the boss is created from a callback after the warning effect, and the boss finishing its
 * run ends the game outside the tutorial. m_FishCount is the shared live-fish tally that Create
 * and BossStartEffect raise and Repop lowers.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class FishSpawner : MonoBehaviour
{
    //インスタンス化プロパティ
    public static FishSpawner Instance;

    [SerializeField]
    public float m_smallFishSize = 0.5f;
    [SerializeField]
    public float m_bigFishSize = 2.0f;
    [SerializeField]
    public float m_minSpeed = 0.75f;
    [SerializeField]
    public float m_maxSpeed = 1.5f;
    /// <summary>
    /// Seconds between waves. The timer starts at this value, so the first wave spawns on the first
    /// frame after m_FishStart is set.
    /// </summary>
    [SerializeField]
    public float m_FishAddLimit = 15.0f;

    //プレハブ
    public GameObject fishPrefab;

    /// <summary>
    /// m_firstCreateSize is both the number of fish pre-built in the pool and the cap on
    /// m_FishCount checked before each spawn.
    /// </summary>
    ObjectPool m_fishpool;
    public int m_firstCreateSize;

    public LineArea m_centerArea;

    float[] m_fishSize;


    public List<LineArea> m_spawnAreas;

    /// <summary>
    /// Public so other code can read or change it; AddFishTime pushes it forward one second at a
    /// time.
    /// </summary>
    public float m_FishAddTimer = 0f;

    //連続で出た魚の数
    private int m_FishWave = 0;
    //一回に出る魚の数
    private int m_FishCount = 0;

    /// <summary>
    /// AddFish does nothing until this is set to true.
    /// </summary>
    public bool m_FishStart = false;

    /// <summary>
    /// Set by BossWave; while it is true, AddFish spawns no regular fish.
    /// </summary>
    public bool m_IsBossWave = false; //ボス戦

    /// <summary>
    /// Decremented and clamped at zero in Repop.
    /// </summary>
    public int m_BigFishCount = 0; //大きい魚の数
    public int m_MiddleFishCount = 0; //中くらいの魚の数

    public bool m_IsBossCapture = false; //ボスをキャプチャー中か

    /// <summary>
    /// Enables the repeating boss voice; set together with m_IsBossWave.
    /// </summary>
    private bool m_IsBossVoice = false; //ボス戦中に音声をだす
    private float m_BossVoiceTimer = 0.0f;

    private bool m_TutorialSwitch = false;

    /// <summary>
    /// Fetched in BossWave and used later by BossCreate, which runs from the warning effect's
    /// callback.
    /// </summary>
    private FrickCreatureInfo m_BossFishInfo = null; //ボス魚の情報格納

    /// <summary>
    /// Each new spawner overwrites Instance, so the last one to wake up is the one other code sees.
    /// </summary>
    private void Awake()
    {
        //インスタンス化
        Instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        m_fishSize = new float[] { m_smallFishSize, m_bigFishSize };

        // The pool is only built here, so the fever and wave-effect methods fail if they are
        // called before Start.
        m_fishpool = new ObjectPool(fishPrefab, m_firstCreateSize, this.transform);

        m_FishAddTimer = m_FishAddLimit;

        //最初はwave0と表記するため手動更新
        FrickManager.main.UpdateWave(0);

        //ボスのゲージリセット
        BossIcon.main.UpdateAnimationSpeed(0f);
    }

    // Update is called once per frame
    void Update()
    {
        // Recycling runs first, so fish freed this frame lower m_FishCount before AddFish checks
        // the cap.
        RePopOfScreenOut();
        AddFish();
        BossVoice();
    }

    //ボス戦中に音声を流す
    void BossVoice()
    {
        //ボス戦じゃない
        if (!m_IsBossVoice) return;
        //ボスをキャプチャーしている
        if (m_IsBossCapture) return;
        // The voice stops once the game has ended.
        if (FrickManager.main.m_FrickEnd) return;

        //加算
        m_BossVoiceTimer += Time.deltaTime;

        //5秒おき
        if(m_BossVoiceTimer > 5.0f)
        {
            // The timer resets to zero, so any time past 5 s is dropped and the interval runs
            // slightly over 5 s.
            m_BossVoiceTimer = 0;

            //ランダム再生
            List<string> manyVoice = new List<string>();
            manyVoice.Add("38");
            manyVoice.Add("39");
            manyVoice.Add("40");

            SoundVoiceManager.Instance.RandomPlaySE(manyVoice);
        }

    }

    //チュートリアルかどうかで魚の追加時間を別バージョンに変える
    public void SwitchFishTimer(bool _b)
    {
        // In tutorial mode waves are not counted and AddFishTime is ignored.
        m_TutorialSwitch = _b;
    }

    void AddFish()
    {
        if(m_FishStart == false) return;
        if(m_IsBossWave) return;
        m_FishAddTimer += Time.deltaTime;
        // When the timer reaches the limit (for example 15.02 against 15) a wave fires and the
        // timer restarts at 0.
        if(m_FishAddTimer >= m_FishAddLimit)
        {
            m_FishAddTimer = 0;

            if(m_TutorialSwitch == false)
            {
                //WaveかReplayカウントする
                m_FishWave += 1;
            }

            //溜まってきたら赤ゲージ
            if(m_FishWave >= FrickCore.Instance.m_IsBossRound - 3)
            {
                // The cast to float avoids integer division, which would give 0 for every wave
                // before the boss round.
                WarningEffect.main.StartSuggetion(m_FishWave / (float)FrickCore.Instance.m_IsBossRound);
            }

            //3波前で画面下に表示
            if(m_FishWave == FrickCore.Instance.m_IsBossRound - 3)
            {
                FrickCharAnimation.main.SetAnimation("85", "この後池の主が登場!?","red");
            }

            //ボス戦を呼び出す
            if (FrickCore.Instance.m_IsBoss && m_FishWave >= FrickCore.Instance.m_IsBossRound)
            {
                BossWave();

                //手動更新
                FrickManager.main.UpdateWave(m_FishWave);

            }
            else
            {
                				//ボスゲージの更新
                BossIcon.main.UpdateAnimationSpeed(m_FishWave / (float)FrickCore.Instance.m_IsBossRound);

                //Wave更新
                FrickManager.main.UpdateWave(m_FishWave);
                // The loop index doubles as the z layer 0 to 7. Spawning stops early at the cap:
                // with a cap of 20 and 15 live fish, only i = 0 to 4 are created.
                for (int i = 0; i < 8; i++)
                {

                    if (m_FishCount >= m_firstCreateSize)
                    {
                        return;
                    }

                    Create(i);
                    m_FishCount += 1;
                }
            }

            
        }
    }

    //ボス戦の演出
    void BossWave()
    {
        //ボス戦開始
        m_IsBossWave = true;
        // Once the boss wave starts, BossVoice plays a random voice line every 5 s.
        m_IsBossVoice = true;

        //ボス戦直前のアニメーションの削除
        FrickCharAnimation.main.CancelAnim();

        //時間タイマーを止める
        FrickManager.main.m_FrickTimer.StopTimer();

        //BIの追記
        ActionLogCore.Instance.LatestAction("FrickBossWave");

        //サウンド
        SoundManager.Instance.StopBgm();
        SoundManager.Instance.PlaySe("15Rescure_BossStart");

        SoundVoiceManager.Instance.PlaySe("37");
        
        //ボスの取得
        m_BossFishInfo = FrickManager.main.GetBossCreatureInfo();

        //警告演出
        WarningEffect.main.ChangeShadow(m_BossFishInfo.creatureShadow);
        // BossStartEffect is passed as the callback that runs when the warning effect finishes.
        WarningEffect.main.StartEffect(BossStartEffect);

        //強くなって逃げる
        for (int i = 0; i < m_fishpool.ObjectList.Count; i++)
        {
            // Only fish currently in play are told to escape; idle pool objects are skipped.
            if(m_fishpool.ObjectList[i].activeSelf)
            {
                m_fishpool.ObjectList[i].GetComponent<FishMove>().PowerEscapeCreature();
            }
        }
    }

    //ゲーム中の演出開始
    void BossStartEffect()
    {
        // The boss music starts here, after the warning, because BossWave stopped the music
        // earlier.
        SoundManager.Instance.PlayBgm("RescureBoss");

        //演出終了後ボスのUIを出す
        GameInfoUI.main.SwitchGameUI(true);

        //ボスを生成
        BossCreate();

        //一匹抱えたとみなす
        m_FishCount += 1;
    }

    /// <summary>
    /// Brings the next wave one second closer; for example, a timer at 10 of 15 becomes 11.
    /// </summary>
    public void AddFishTime()
    {
        if (m_TutorialSwitch)
            return;
        m_FishAddTimer += 1f;

    }

    /// <summary>
    /// The width sets the size class: x &gt;= 2 is big, 1 &lt;= x &lt; 2 is middle, and anything
    /// smaller is in neither class.
    /// </summary>
    bool CheckBigFish(Vector2 _size)
    {
        return _size.x >= 2.0f;
    }
    bool CheckMiddleFish(Vector2 _size)
    {
        if(_size.x >= 1.0f&&_size.x < 2.0f)
        {
            return true;
        }
        return false;

    }

    /// <summary>
    /// Builds one regular fish in layer _z. Its creature data comes from FrickManager, it starts
    /// black, and it moves from the spawn point toward a random centre point. The pool reuses an
    /// idle fish or grows by one if none is idle.
    /// </summary>
    public void Create(int _z)
    {
        

        Vector2 spawnPoint = RandomSpawnPoint();
        GameObject fish = m_fishpool.Order(new Vector3(spawnPoint.x, spawnPoint.y,(float)_z), Quaternion.identity);
        FishMove fm = fish.GetComponent<FishMove>();

        FrickCreatureInfo cinfo = FrickManager.main.GetFrickCreatureInfo();

        fm.SetFishInfo(cinfo);

        fm.SetZPosition(_z);

        fm.Direction = RandomCenterPosition() - spawnPoint;

        //表示エフェクト
        int power = cinfo.creaturePower;
        var speed = cinfo.creatureSpeed;

        fm.InitSetSpeed(speed);

        Vector2 size = cinfo.creatureObjectSize;

        fm.ChangeColor(Color.black);
        // false marks the fish as not a boss; BossCreate passes true here.
        fm.ChangeParam(power, speed, cinfo.creatureRare,false, cinfo.creatureShadow);
        fm.ChangeScale(size);
        fm.Init();


    }

    /// <summary>
    /// Does the same as Create, but uses layer 0, the boss data stored by BossWave and the boss
    /// flag, and also updates the warning shadow.
    /// </summary>
    public void BossCreate()
    {

        Vector2 spawnPoint = RandomSpawnPoint();
        GameObject fish = m_fishpool.Order(new Vector3(spawnPoint.x, spawnPoint.y, 0.0f), Quaternion.identity);
        FishMove fm = fish.GetComponent<FishMove>();

        FrickCreatureInfo cinfo = m_BossFishInfo;

        fm.SetFishInfo(cinfo);

        fm.SetZPosition(0.0f);

        fm.Direction = RandomCenterPosition() - spawnPoint;

        //表示エフェクト
        int power = cinfo.creaturePower;
        var speed = cinfo.creatureSpeed;

        fm.InitSetSpeed(speed);

        Vector2 size = cinfo.creatureObjectSize;

        fm.ChangeColor(Color.black);
        fm.ChangeParam(power, speed, cinfo.creatureRare,true, cinfo.creatureShadow);
        fm.ChangeScale(size);
        fm.Init();

        WarningEffect.main.ChangeShadow(cinfo.creatureShadow);
    }

    /// <summary>
    /// Maps the spawn point to an alert side: x &gt; 2 and y &gt;= 0 gives 0, x &gt; 2 and y &lt; 0
    /// gives 1, x &lt; -2 and y &gt;= 0 gives 2, x &lt; -2 and y &lt; 0 gives 3. For example, (3,
    /// -1) gives 1. Points with |x| &lt;= 2 raise no alert.
    /// </summary>
    void SpawnAlert(Vector2 _vec2)
    {
        int side = -1;

        if(_vec2.x > 2.0f)
        {
            if(_vec2.y >= 0.0f)
            {
                side = 0;
            }

            if(_vec2.y < 0.0f)
            {
                side = 1;
            }
        }

        if(_vec2.x < -2.0f)
        {
            if(_vec2.y >= 0.0f)
            {
                side = 2;
            }

            if (_vec2.y < 0.0f)
            {
                side = 3;
            }
        }

        if(side == -1)
        {
            return;
        }

        AlertEffect.main.PlayAlert(side);
    }

    Vector2 RandomSpawnPoint()
    {

        // The int version of Random.Range excludes the upper bound, so every area has an equal
        // chance; at least one area must be set.
        int r = Random.Range(0, m_spawnAreas.Count);

        Vector2 spw =  m_spawnAreas[r].RandomPoint();

        // Every spawn point, the boss's included, goes through the alert check.
        SpawnAlert(spw);

        return spw;

    
    }


    //画面外に行ったらリポップ
    void RePopOfScreenOut()
    {
        // Select is used as a loop over every pooled fish, idle ones included; CanRepop decides
        // which are handled.
        m_fishpool.Select(f =>
        {
            FishMove fm = f.GetComponent<FishMove>();

            //爆破リストに入っていたらスキップ
            if (fm.CanRepop)
            {
                //20秒かかったらリポップ
                if(fm.CanEnd)
                {

                    //チュートリアル中とそうでない時と分ける
                    if (FrickManager.main.m_IsTutorial == false)
                    {
                        // In the tutorial a boss that has finished stays active, so it is neither
                        // recycled nor ends the game.
                        Repop(fm);
                    }
                    else
                    {
                        if (!fm.m_IsBossCreature) Repop(fm);
                    }
                    


                    //チュートリアル中じゃなかった場合ボス戦の終わり
                    if(fm.m_IsBossCreature)
                    {

                        if (FrickManager.main.m_IsTutorial == false)
                        {
                            // A boss that finishes its run outside the tutorial ends the game; it
                            // has already been deactivated by Repop just above.
                            FrickManager.main.FrickEnd();
                        }
                    }
                }
                else
                {
                    // A fish that is not finished is turned toward a new random centre point.
                    fm.FishCenterTurn(RandomCenterPosition());
                }

            }

            // Returning the same object keeps the pool's contents unchanged when Select rebuilds
            // the list.
            return f;
        });
    }

    //削除と削除したカウント
    public void Repop(FishMove fm)
    {
        if (CheckBigFish(fm.GetFishInfo().creatureObjectSize))
        {
            m_BigFishCount -= 1;
        }
        else
        if (CheckMiddleFish(fm.GetFishInfo().creatureObjectSize))
        {
            m_MiddleFishCount -= 1;
        }

        // The size-class counters are clamped at zero; m_FishCount is not.
        if (m_BigFishCount < 0)
        {
            m_BigFishCount = 0;
        }

        if (m_MiddleFishCount < 0)
        {
            m_MiddleFishCount = 0;
        }

        m_FishCount -= 1;
        fm.gameObject.SetActive(false);


    }


    Vector2 RandomCenterPosition()
    {
        return m_centerArea.RandomPoint();
    }

    float RandomSpeed()
    {
        return Random.Range(m_minSpeed, m_maxSpeed);
    }

    Vector2 RandomFishSize()
    {
        int r = Random.Range(0, m_fishSize.Length);
        float x = m_fishSize[r];

        r = Random.Range(0, m_fishSize.Length);
        float y = m_fishSize[r];

        x = y = 1f;



        return new Vector2(x, y);
    }

    public void FeverStart()
    {
        // This reaches every pooled fish, including idle ones, unlike WaveEffect, which only
        // reaches active fish.
        for (int i = 0; i < m_fishpool.ObjectList.Count; i++)
        {
            m_fishpool.ObjectList[i].GetComponent<FishMove>().StartFishSlow();
        }
    }

    public void FeverEnd()
    {
        for (int i = 0; i < m_fishpool.ObjectList.Count; i++)
        {
            m_fishpool.ObjectList[i].GetComponent<FishMove>().EndFishSlow();
        }
    }

    public void WaveEffect(bool _switch)
    {
        for (int i = 0; i < m_fishpool.ObjectList.Count; i++)
        {
            // Only fish currently in play receive the wave effect.
            if (m_fishpool.ObjectList[i].activeSelf)
            {
                m_fishpool.ObjectList[i].GetComponent<FishMove>().WaveEffect(_switch);
            }
        }
    }



}
