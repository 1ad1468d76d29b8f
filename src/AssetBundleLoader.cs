/*
 * Prepares game assets, then hands off to the right scene. Start either fetches the bundle list
 * from the server or skips downloading. When it skips, it routes the player by tutorial phase and
 * saved pond. The download path runs FetchAssetBundleList, StartDownLoad,
 * CustomOnManifestDownloading, ConfirmDownLoadSize (with an optional confirm dialog),
 * StartDownloadAsset and then OnDownloading. Every path ends in WaitForScene, either directly or
 * through LoadPondData and LoadComplate. All steps share bundleNames, bundleSizes and the notice,
 * count, per and slider UI.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using NCMB;
using System;

public class AssetBundleLoader : MonoBehaviour
{
    /// <summary>
    /// When true, StartDownLoad clears Unity's cache before initializing, so every bundle is
    /// fetched again.
    /// </summary>
    public bool isCleanCache;

    /// <summary>
    /// StartDownLoad appends "/Android" to this field itself, so the suffix is added once per call.
    /// </summary>
    public string baseURL = "https://bundles.example/AssetBundles";
    /// <summary>
    /// FetchAssetBundleList replaces these defaults with server names prefixed by "bundle_ab_". Its
    /// length is the denominator for all progress text.
    /// </summary>
    public string[] bundleNames = new string[] { "unitychan_std", "unitychan_crs", "unitychan_baseassets" };
    /// <summary>
    /// Matched to bundleNames by index; ConfirmDownLoadSize reads one entry per name, so it must be
    /// at least as long.
    /// </summary>
    public int[] bundleSizes;

    [Header("[UI Contents]")]
    [SerializeField] private Text notice;
    [SerializeField] private Text count;
    [SerializeField] private Text per;
    [SerializeField] private Slider progressSlider;
    /// <summary>
    /// Shown by either download callback on any error, and hidden again when a download starts or
    /// Retry is pressed.
    /// </summary>
    [SerializeField] private GameObject retryBtn;



    /// <summary>
    /// Chooses in Start between the server download path and going straight to scene routing
    /// without downloading.
    /// </summary>
    [SerializeField] private bool m_IsAssetAlive;


    void Start()
    {
        AssetBundleManager.Unload();
        if (m_IsAssetAlive)
        {
            FetchAssetBundleList();
        }
        else
        {
            // The non-download path still initializes the manager, with baseURL lacking the
            // "/Android" suffix, and marks the UI finished.
            AssetBundleManager.Initialize(baseURL, 1);
            notice.text = "COMPLETE";
            per.text = "100%";
            progressSlider.value = 1.0f;
            //チュートリアルの状態をチェック
            if (PlayerCore.Instance.GetTutorialFase() < 5)
            {
                Debug.Log("チュートリアルがまだ終わっていないためチュートリアル処理へ移行します");
                // Phases below 5 route by value: 0 and 4 go Home, 1 loads pond 1 and then the Pond
                // scene, and 3 goes straight to the flick stage. Phase 2 matches none of these and
                // falls through to the saved-pond check.
                if (PlayerCore.Instance.GetTutorialFase() == 0)
                {
                    StartCoroutine(WaitForScene(SceneCore.SceneType.Home));
                    return;
                }
                if (PlayerCore.Instance.GetTutorialFase() == 1)
                {
                    // Phase 1 always uses the key "PondData1", whatever the last saved pond is.
                    PondCore.Instance.m_PickPondData =  PondCore.Instance.GetPondData("PondData" + 1);
                    PondCore.Instance.LoadPondData(LoadComplate);
                    return;
                }
                if (PlayerCore.Instance.GetTutorialFase() == 3)
                {
                    TutorialFrickStage();
                    return;
                }
                if (PlayerCore.Instance.GetTutorialFase() == 4)
                {
                    StartCoroutine(WaitForScene(SceneCore.SceneType.Home));
                    return;
                }
            }

            // With no saved pond, go Home. Otherwise load the last pond by key, e.g. GetLastPond()
            // 3 gives "PondData3", and LoadComplate then opens the Pond scene.
            if (PondCore.Instance.GetIsSavePond() == false)
            {
                StartCoroutine(WaitForScene(SceneCore.SceneType.Home));
            }
            else
            {

                PondCore.Instance.m_PickPondData = PondCore.Instance.GetPondData("PondData" + PondCore.Instance.GetLastPond());
                PondCore.Instance.LoadPondData(LoadComplate);
            }
        }
    }

    //チュートリアルを終わっていたらフリックシーン直行
    void TutorialFrickStage()
    {
        // Sets up the flick stage for pond 1 from the current weather at its prefecture, then
        // switches to the Frick scene.
        PondCore.Instance.m_PickPondData = PondCore.Instance.GetPondData("PondData1");
        PondData pondData = PondCore.Instance.m_PickPondData;
        //----------  モンスターを池の情報から場所に合わせて出現する奴を取得  ----------//
        WeatherCore.Prefecture prefecture = pondData.prefecture;
        double temp = WeatherCore.Instance.GetNowTemperature(prefecture);
        Weather weather = WeatherCore.Instance.GetNowWeather(prefecture);
        // Picks creatures by the pond's position, prefecture, current temperature and weather.
        // Each result becomes a FrickData of (collectionNumber, collectionAppers).
        List<CollectionData> list = CollectionCore.Instance.GetCreatureCollectionDataList(
                                                pondData.longitude,
                                                pondData.latitude,
                                                pondData.prefecture,
                                                temp,
                                                weather);
        //----------  情報をリストに入れる  ----------//
        var setList = new List<FrickCore.FrickData>();
        for (var i = 0; i < list.Count; ++i)
        {
            setList.Add(new FrickCore.FrickData(list[i].collectionNumber, list[i].collectionAppers));
        }

        FrickCore.Instance.SetFrickData(setList);
        FrickCore.Instance.m_PondRank = pondData.pondRank;

        //---------- 大量発生イベント ----------//
        PondData setPondData = PondCore.Instance.GetPondData("PondData" + EventCore.Instance.m_MassGenerationData.pondId);
        // The mass event applies only when its flag is set and the event pond's name equals this
        // pond's name. Then the unique list holds just the event creature, with value 100, in
        // place of the pond's own m_FrickDataList.
        if (EventCore.Instance.m_MassGenerationData.isEvent == true
            && pondData.name == setPondData.name)
        {
            Debug.Log("大量発生イベント!");
            //シーンに情報を送る
            var uniqueData = new List<FrickCore.FrickData>();
            uniqueData.Add(new FrickCore.FrickData(EventCore.Instance.m_MassGenerationData.massGenerationCreature, 100));
            FrickCore.Instance.SetUniqueData(uniqueData);
        }
        else
        {
            Debug.Log("大量発生イベントはありません");
            FrickCore.Instance.SetUniqueData(pondData.m_FrickDataList);
        }

        PondCore.Instance.m_SetPondName = pondData.name;
        FrickCore.Instance.SetBossData(pondData.bossRound);
        FrickCore.Instance.SetBossUniqueData(pondData.m_BossDataList);
        FrickCore.Instance.SetWeather(weather);

        CollectionCore.Instance.GetAllUnlockData();

        //フリックシーンで用いる池の情報を保存
        FrickCore.Instance.m_PondName = pondData.name;
        //前の景色の削除
        PondCore.Instance.DestroyLastPond();
        //フリックシーン呼ぶ
        StartCoroutine(WaitForScene(SceneCore.SceneType.Frick));
    }
    void StartDownLoad()
    {
        // Sets the path, optionally wipes the cache, initializes, then downloads only the
        // manifest. Bundle downloads wait until the manifest completes and the size is confirmed.
        baseURL = baseURL + "/Android";
        //Androidの場合の対応
        if (isCleanCache == true)
        {
            Caching.CleanCache();
        }
        AssetBundleManager.Initialize(baseURL, 1);
        
        AssetBundleManager.StartDownloadAssetBundleManifest(bundleNames, CustomOnManifestDownloading);
        
        retryBtn.SetActive(false);
        notice.text = "NOW CHECKING";
    }
    void OnDownloading(float progress, int fileIndex, bool isComplete, string error)
    {
        //---- エラー処理 ----//
        if (!string.IsNullOrEmpty(error))
        {
            retryBtn.SetActive(true);
            notice.text = "FAILED";
            count.enabled = false;
            per.enabled = false;
            progressSlider.enabled = false;
            Debug.Log("ダウンロードエラー : " + error);
        }
        
        //---- 進捗表記 ----//
        if (isComplete == false)
        {
            int pro = (int)(progress * 100.0f);
            // Progress counts files, not bytes; the progress argument does not change the display.
            // With 3 bundles and fileIndex 1, now is 2, so per shows floor(2/3*100) = "66%", the
            // slider 0.666 and count "2/3".
            int now = fileIndex + 1;
            per.text = Mathf.FloorToInt((now * 1.0f / bundleNames.Length) * 100.0f) + "%";
            progressSlider.value = (now * 1.0f / bundleNames.Length); 
            count.text = now + "/" + bundleNames.Length;
        }

        //---- ダウンロード完了 ----//
        else
        {
            notice.text = "COMPLETE";
            per.text = "100%";
            progressSlider.value = 1.0f;
            Debug.Log("ダウンロード完了");
            // On completion count shows fileIndex itself rather than fileIndex + 1.
            count.text = fileIndex + "/" + bundleNames.Length;

            //セーブされていた時用の処理

            if (PondCore.Instance.GetIsSavePond() == false)
            {
                // After bundles finish, a player with no saved pond goes Home after the one-second
                // wait. Otherwise the last pond loads and LoadComplate continues to the Pond
                // scene.
                StartCoroutine(WaitForScene(SceneCore.SceneType.Home));
            }
            else
            {
                //進捗表記
                notice.text = "LOADING";
                per.text = "100%";
                PondCore.Instance.m_PickPondData = PondCore.Instance.GetPondData("PondData" + PondCore.Instance.GetLastPond());
                PondCore.Instance.LoadPondData(LoadComplate);
            }
        }
    }
    //ロード完了
    void LoadComplate()
    {
        // Callback given to LoadPondData from three places; shows completion and moves to the Pond
        // scene after the wait.
        notice.text = "COMPLETE";
        per.text = "100%";
        StartCoroutine(WaitForScene(SceneCore.SceneType.Pond));
    }

    /// <summary>
    /// Shows the same file-count progress as OnDownloading, but on completion it asks for size
    /// confirmation instead of changing scenes.
    /// </summary>
    void CustomOnManifestDownloading(float progress, int fileIndex, bool isComplete, string error)
    {
        //---- エラー処理 ----//
        if (!string.IsNullOrEmpty(error))
        {
            retryBtn.SetActive(true);
            notice.text = "FAILED";
            count.enabled = false;
            per.enabled = false;
            progressSlider.enabled = false;
            Debug.Log("ダウンロードエラー : " + error);
        }

        //---- 進捗表記 ----//
        if (isComplete == false)
        {
            int pro = (int)(progress * 100.0f);
            int now = fileIndex + 1;
            per.text = Mathf.FloorToInt((now * 1.0f / bundleNames.Length) * 100.0f) + "%";
            progressSlider.value = (now * 1.0f / bundleNames.Length);
            count.text = now + "/" + bundleNames.Length;
        }

        //---- ダウンロード完了 ----//
        else
        {
            notice.text = "COMPLETE";
            per.text = "100%";
            progressSlider.value = 1.0f;
            Debug.Log("ダウンロード完了");
            int now = fileIndex + 1;
            count.text = fileIndex + "/" + bundleNames.Length;
            // Size confirmation, and with it the bundle download, starts only once the manifest
            // reports completion.
            ConfirmDownLoadSize();
        }
    }
    //---- ダウンロードサイズを確認出来たらアセットのダウンロードを開始　----//
    public void ConfirmDownLoadSize()
    {
        // Sums sizes only for bundles without a PlayerPrefs key "assetbundlecache_" + name. E.g.
        // bundles A (5000) and B (cached) give 5000, shown as "4KB".
        int totalSize = 0;
        string savePath = "assetbundlecache_";
        for (int i = 0; i < bundleNames.Length; i++)
        {
            //キャッシュにデータがあったら飛ばす
            if (PlayerPrefs.HasKey(savePath + bundleNames[i]) == true) continue;
            totalSize += bundleSizes[i];
        }
        // A zero total, with everything cached or all sizes 0, skips the dialog and starts at
        // once. Otherwise StartDownloadAsset runs only when the dialog is confirmed.
        if (totalSize > 0)
        {
            SingletonMonoBehaviour<UiCore>.Instance.SystemWindow(ConversionTotalDLSize(totalSize) + "\n追加DLCがあります。\nダウンロードを開始してもよろしいですか？", StartDownloadAsset);
        }
        else
        {
            StartDownloadAsset();
        }
    }
    void StartDownloadAsset()
    {
        // Bundle progress and completion are reported to OnDownloading.
        AssetBundleManager.StartDownloadAssetBundle(OnDownloading);
        retryBtn.SetActive(false);
        notice.text = "NOW LOADING";
    }
    /// <summary>
    /// Divides by 1024 at most three times, truncating each time. 500 gives "500B", 5000 gives
    /// "4KB", and 1500000 goes 1464 then 1, giving "1MB".
    /// </summary>
    string ConversionTotalDLSize(int _size)
    {
        string size = "B";
        int digit = Digit(_size);

        int set = _size;
        if (set >= 1024)
        {
            size = "KB";
            set = set / 1024;
        }
        if (set >= 1024)
        {
            size = "MB";
            set = set / 1024;
        }
        if (set >= 1024)
        {
            size = "GB";
            set = set / 1024;
        }

        string fill = set + size;
        return fill;
    }
    /// <summary>
    /// Counts decimal digits by dividing by 10 while the value is 10 or more. 12345 gives 5; 0 and
    /// any negative number give 1.
    /// </summary>
    int Digit(int num)
    {
        int digit = 1;
        for (int n = num; n >= 10; n /= 10)
        {
            digit++;
        }
        return digit;
    }
    /// <summary>
    /// Restores the UI and downloads the current bundleNames directly, without the manifest or the
    /// size confirmation.
    /// </summary>
    public void Retry()
    {
        retryBtn.SetActive(false);
        notice.text = "NOW LOADING";
        count.enabled = true;
        per.enabled = true;
        progressSlider.enabled = true;
        AssetBundleManager.DownloadAssetBundle(bundleNames, OnDownloading);
    }

    //---- コルーチンWait ----//
    IEnumerator WaitForScene(SceneCore.SceneType _type)
    {
        // The one-second delay keeps the final status text on screen before the scene changes.
        yield return new WaitForSeconds(1.0f);
        SceneCore.Instance.PowerChangeScene(_type);
    }

    //---- アセット名判定 ----//
    void SetAssetName(string _name)
    {
        // Any name containing "cd" counts as a collection asset, e.g. "bundle_ab_cd01"; everything
        // else is registered as a sprite asset.
        if (_name.Contains("cd"))
        {
            AssetCore.Instance.AddCollectionAsset(_name);
        }
        else
        {
            AssetCore.Instance.AddSpriteAsset(_name);
        }
    }
    //---- アセットバンドル一覧取得 ----//
    void FetchAssetBundleList()
    {
        // Reads every object of the "AssetBundle" class; each is expected to carry Name and Size
        // fields.
        var query = new NCMBQuery<NCMBObject>("AssetBundle");
        query.FindAsync((List<NCMBObject> objList, NCMBException e) =>
        {
            // On failure a dialog returns to the title, and no download starts.
            if (e != null)
            {
                //---- 取得失敗時の処理 ----//
                SingletonMonoBehaviour<UiCore>.Instance.SystemWindow("サーバーへ接続できませんでした\nタイトルへ戻ります", SceneCore.Instance.BackTitle);
            }
            else
            {
                //---- 取得成功時の処理 ----//
                bundleNames = new string[objList.Count];
                // Both arrays are rebuilt at the server's count, replacing the inspector values,
                // before StartDownLoad reads them.
                bundleSizes = new int[objList.Count];
                for (int count = 0; count < objList.Count; count++)
                {
                    // E.g. Name "std" becomes "bundle_ab_std".
                    bundleNames[count] = Convert.ToString("bundle_ab_" + objList[count]["Name"]);
                    // A null Size converts to 0, so that bundle adds nothing to the confirmed
                    // total.
                    bundleSizes[count] = Convert.ToInt32(objList[count]["Size"]);
                    SetAssetName(bundleNames[count]);
                }
                StartDownLoad();
            }
        });
    }
}
