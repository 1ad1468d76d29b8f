/*
 * Keeps a pool of UI fish swimming across a rectangular area whose bounds shrink as the pond
 * drains. When PullOutWaterManager reports that pond data has been sent, it builds the pool,
 * spawns the first batch and starts a per-frame loop. That loop marks fish as on or off screen and
 * respawns any fish that reports CanRepop. PullOutChange takes the drain rate and uses it to move
 * the spawn areas and bounds, fade the fish through m_alpha and slow new fish. Near full drain it
 * adds four fish once, and Active(true) stops spawning and the loop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FishSpawnerRect : MonoBehaviour, IPullOutChange
{
    //#フィールド
    public static FishSpawnerRect Instance;
    [SerializeField] GameObject fishPrefab;
    [SerializeField] float m_smallFishSize = 0.5f;
    [SerializeField] float m_bigFishSize = 2.0f;
    [SerializeField] float m_randomMinSpeed = 0.75f;
    [SerializeField] float m_randomMaxSpeed = 1.5f;
    ObjectPoolRect m_fishpool;
    [SerializeField] int m_firstCreateSize;
    [SerializeField] LineAreaRect m_centerArea;
    /// <summary>
    /// Holds two entries, the small and the big size, and is filled once the data arrives;
    /// RandomFishSize picks from it.
    /// </summary>
    float[] m_fishSize;
    /// <summary>
    /// 出現範囲
    /// </summary>
    [SerializeField] List<LineAreaRect> m_spawnAreas;
    /// <summary>
    /// These are the bounds used by InRange and OutRange: left-top holds the lowest x and highest
    /// y, and right-bottom the highest x and lowest y.
    /// </summary>
    Vector2 m_leftTop;
    Vector2 m_rightButtom;
    /// <summary>
    /// 完全には捌け切れていないときの移動速度
    /// </summary>
    [SerializeField] float m_maxSpeed = 1.0f;
    [SerializeField] float m_minSpeed = 0.1f;
    [SerializeField] float m_maxScaleInPars;
    [SerializeField] float m_minScaleInPars;
    float m_alpha;
    /// <summary>
    /// Rises by 0.05 on each PullOutChange call while the drain rate leads it by more than 0.05,
    /// and it never falls, so the speed of new fish drops gradually.
    /// </summary>
    float m_currentSpeedRate;
    bool m_nousespawner;
    /// <summary>
    /// Is true from setup until the rate passes 0.99, and guards both the one-time extra spawn and
    /// the faster animation in Reset.
    /// </summary>
    bool m_neesdEmptyCreate;
    ScaleChangeInPars m_scaleInPars;

    //#通常メソッド
    void Awake()
    {
        //シーンにマネージャーが存在しているか
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    void Start()
    {
        StartCoroutine(InitDataSendFinish());
    }

    /// <summary>
    /// 値が池データから送信されてから初期化
    /// </summary>
    /// <returns></returns>
    IEnumerator InitDataSendFinish()
    {
        // Polls once per frame because the manager hands the pond data out over several frames.
        while (true)
        {
            //池データから値が送られてきたら
            if (PullOutWaterManager.Instance.IsDataSendFinish == true)
            {
                m_fishSize = new float[2] { m_smallFishSize, m_bigFishSize };

                m_leftTop = m_spawnAreas[0].m_currentTop;
                m_rightButtom = m_spawnAreas[1].m_currentBottom;

                // The scale changer is given the two scale limits and the top and bottom y of the
                // spawn area.
                m_scaleInPars = new ScaleChangeInPars(m_maxScaleInPars, m_minScaleInPars, m_leftTop.y, m_rightButtom.y);
                StartCoroutine(StartCreate());
                StartCoroutine(InRange());

                m_neesdEmptyCreate = true;
                break;
            }

            yield return null;
        }
    }

    IEnumerator StartCreate()
    {
        if (m_nousespawner == true)
        {
            yield break;
        }

        yield return new WaitForEndOfFrame();

        //最初生まれる時は一気にエサと魚を数を指定して生まれる
        m_fishpool = new ObjectPoolRect(fishPrefab, m_firstCreateSize, gameObject.GetComponent<RectTransform>());

        // Spawns m_firstCreateSize fish at once; if the size is zero, no fish appear until the
        // four-fish spawn at full drain.
        for (int i = 0; i < m_firstCreateSize; i++)
        {
            Create();
        }
    }

    /// <summary>
    /// 水が抜けることによってエリアが変わる際に、魚のいる範囲も変化
    /// </summary>
    /// <param name="_rate"></param>
    public void PullOutChange(float _rate)
    {
        if (m_nousespawner == true)
        {
            return;
        }

        foreach (var sa in m_spawnAreas)
        {
            sa.SetCurrnet(_rate);
        }

        m_leftTop = m_spawnAreas[0].m_currentTop;
        m_rightButtom = m_spawnAreas[1].m_currentBottom;
        m_alpha = _rate;

        // For example, with rate 0.3 and a speed rate of 0, this call raises the speed rate to
        // 0.05. Because the test needs a lead above 0.05, it settles up to 0.05 below the rate.
        if (_rate - m_currentSpeedRate > 0.05f)
        {
            m_currentSpeedRate += 0.05f;
        }

        // Runs only once, because the flag is cleared first, so later calls above 0.99 skip both
        // the new fish and the speed-up.
        if (_rate > 0.99f && m_neesdEmptyCreate == true)
        {
            m_neesdEmptyCreate = false;

            for (int i = 0; i < 4; i++)
            {
                Create();
            }

            m_fishpool.Select(f =>
            {
                f.GetComponent<FishMoveRect>().AnimationSpeed(10.0f);


                return f;
            });
        }
    }


    /// <summary>
    /// With the defaults, a speed rate of 0 gives 1.0, 0.5 gives 0.55 and 1 gives 0.1.
    /// </summary>
    float SlowerSpeedLerp(float _rate)
    {
        return Mathf.Lerp(m_maxSpeed, m_minSpeed, _rate);
    }

    /// <summary>
    /// 魚を新しく生まれさせる
    /// </summary>
    public void Create()
    {
        var spawnPos = RandomSpawnPoint();
        var f = m_fishpool.Order(spawnPos, Quaternion.identity, null);
        var fm = f.GetComponent<FishMoveRect>();

        // Points from the spawn point toward a random point in the center area, so each fish heads
        // across the screen.
        fm.Direction = RandomCenterPosition() - spawnPos;
        fm.ChangeScale(RandomFishSize());
        // For example, a random draw of 1.0 at speed rate 0.5 gives 1.0 × 0.55 = 0.55.
        fm.ChangeSpeed(RandomSpeed() * SlowerSpeedLerp(m_currentSpeedRate));
        fm.SetScaleChanger(m_scaleInPars);
        f.transform.localScale = Vector3.zero;
        fm.Init();
    }

    Vector2 RandomSpawnPoint()
    {
        // Integer Random.Range excludes the upper bound, so every area from 0 to Count-1 is
        // equally likely.
        var area = Random.Range(0, m_spawnAreas.Count);
        return m_spawnAreas[area].RandomPoint();
    }

    /// <summary>
    /// 出現場所を新しくする
    /// </summary>
    public void Repop(FishMoveRect fm)
    {
        var target = RandomSpawnPoint();

        // Reset removes the fish from the pool and orders it again at the new point at end of
        // frame, while direction, size and speed are set right away.
        StartCoroutine(Reset(fm, target));

        var center = RandomCenterPosition();

        fm.Direction = center - target;
        fm.EscapeStop();
        fm.ChangeScale(RandomFishSize());
        fm.ChangeSpeed(RandomSpeed() * SlowerSpeedLerp(m_currentSpeedRate));
        fm.Init();
    }

    IEnumerator Reset(FishMoveRect fmr, Vector2 pos)
    {
        m_fishpool.Remove(fmr.gameObject);

        yield return new WaitForEndOfFrame();

        var f = m_fishpool.Order(pos, null);

        // After the full-drain spawn has run, respawned fish get the same faster animation as the
        // others.
        if (m_neesdEmptyCreate == false)
        {
            fmr.AnimationSpeed(10.0f);
        }
    }

    Vector2 RandomCenterPosition()
    {
        //最初のTopとBottomからランダムに
        m_centerArea.SetCurrnet(0);
        // Because SetCurrnet(0) runs on every call, fish in a drained pond still steer toward the
        // undrained center.
        return m_centerArea.RandomPoint();
    }

    float RandomSpeed()
    {
        return Random.Range(m_randomMinSpeed, m_randomMaxSpeed);
    }

    /// <summary>
    /// 大きさも確率操作で
    /// </summary>
    /// <returns></returns>
    Vector2 RandomFishSize()
    {
        // The two draws are independent, so each of the four pairs, such as (0.5, 2.0), comes up
        // one time in four.
        int size = Random.Range(0, m_fishSize.Length);
        float first = m_fishSize[size];

        size = Random.Range(0, m_fishSize.Length);
        float second = m_fishSize[size];

        return new Vector2(first, second);
    }

    /// <summary>
    /// フレーム毎に処理
    /// </summary>
    /// <returns></returns>
    IEnumerator InRange()
    {
        yield return new WaitForEndOfFrame();

        while (true)
        {
            if (m_nousespawner == true)
            {
                yield break;
            }

            //魚の生存時間チェック
            m_fishpool.Select(f =>
            {
                var fmr = f.GetComponent<FishMoveRect>();

                // Copies the fade value from the latest PullOutChange onto each fish every frame.
                fmr.m_alpha = m_alpha;


                // A fish that is ready to respawn is moved by Repop and skips the range checks for
                // this frame.
                if (fmr.CanRepop)
                {
                    Repop(fmr);
                    return f;
                }

                //強制クリック、クリック中、抜けずはダメ
                if (fmr.IntoScreen == false)
                {
                    // Inside means x lies between the two bound x values and y between the bottom
                    // and top y. Only a fish not yet on screen whose tail is inside gets InScreen
                    // and skips OutRange.
                    if (fmr.m_tailTransform.position.x >= m_leftTop.x)
                    {
                        if (fmr.m_tailTransform.position.x <= m_rightButtom.x)
                        {
                            if (fmr.m_tailTransform.position.y <= m_leftTop.y)
                            {
                                if (fmr.m_tailTransform.position.y >= m_rightButtom.y)
                                {
                                    fmr.InScreen();
                                    return f;
                                }
                            }
                        }
                    }
                }

                // Reached by fish already on screen and by fish whose tail is still outside.
                OutRange(fmr);

                return f;
            });

            yield return null;
        }
    }

    void OutRange(FishMoveRect fmr)
    {
        if (fmr.CanRepop == false)
        {
            if (fmr.m_tailTransform.position.x < m_leftTop.x || fmr.m_tailTransform.position.x > m_rightButtom.x || fmr.m_tailTransform.position.y > m_leftTop.y || fmr.m_tailTransform.position.y < m_rightButtom.y)
            {
                fmr.OutScreen();
            }

            // The head check runs separately from the tail check, so a fish leaving head-first
            // starts fading before its tail crosses.
            if (fmr.m_headTransform.position.x < m_leftTop.x || fmr.m_headTransform.position.x > m_rightButtom.x || fmr.m_headTransform.position.y > m_leftTop.y || fmr.m_headTransform.position.y < m_rightButtom.y)
            {
                fmr.StartAlpha();
            }
        }
    }

    /// <summary>
    /// Passing true sets the no-use flag, so StartCreate, PullOutChange and InRange return early.
    /// Passing false lets them run again, though an InRange loop that has ended is not restarted.
    /// </summary>
    public void Active(bool _active)
    {
        m_nousespawner = _active;
    }
}
