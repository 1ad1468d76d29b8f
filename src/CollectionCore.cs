/*
 * Serves creature collection data from Resources and AssetBundles and stores per-creature progress
 * through ES2. Entries whose collectionNumber contains "NA" or "AL" take extra fields from sheet 0
 * or sheet 1 of m_ExcelData, matched by FishID, while ids containing "cd" are read from
 * AssetBundles. GetCreatureCollectionDataList merges both sources and keeps the creatures that
 * pass region, weather and time checks. Unlock flags, catch totals and size and weight records use
 * ES2 keys built from a tag plus an index or id, and each getter saves a zero default when its key
 * is missing, so reading also writes.
 */
using UnityEngine;
using System.Collections.Generic;

public class CollectionCore : SingletonMonoBehaviour<CollectionCore> {

    //resource上のコレクションデータの数
    private int m_CollectionDataCount = 0;

    //map用のゲームデータテーブル
    public Entity_FishData m_ExcelData;

    public CollectionCore()
    {
    }


    //リソース内から魚データを取得
    public FishDataInfo GetFishDataInfo(string _fishID)
    {
        // Loads FISHDATA/<id> from Resources; the as-cast gives null when no FishDataInfo is found
        // there.
        FishDataInfo ApperDataInfo = Resources.Load("FISHDATA/" + _fishID, typeof(FishDataInfo)) as FishDataInfo;
        return ApperDataInfo;
    }



    /// <summary>
    /// Returns one unlock value per Resources collection index from 0 to count-1, saving 0 for any
    /// index never stored; e.g. a count of 3 with only index 1 saved as 1 gives [0,1,0].
    /// </summary>
    public List<int> GetAllUnlockData()
    {
        List<int> UnlockList = new List<int>();

        for (int i = 0; i < GetResourceInCollectionDataCount(); i++)
        {  //CollectionNumberのロード
            if (!ES2.Exists("SData?tag=COLLECTION_UNLOCK" + i + "&encrypt=true&encryptiontype=obfuscate&password=PASSWORD_PLACEHOLDER"))
            {
                ES2.Save(0, "SData?tag=COLLECTION_UNLOCK" + i + "&encrypt=true&encryptiontype=obfuscate&password=PASSWORD_PLACEHOLDER");
                UnlockList.Add(0);
            }
            else
            {
                UnlockList.Add(ES2.Load<int>("SData?tag=COLLECTION_UNLOCK" + i + "&encrypt=true&encryptiontype=obfuscate&password=PASSWORD_PLACEHOLDER"));
            }
        }


        return UnlockList;
    }


    /// <summary>
    /// Counts CollectionData assets under Resources/COLLECTION once and caches the result. Zero
    /// also marks "not counted yet", so with no assets every call reloads and returns 0.
    /// </summary>
    public int GetResourceInCollectionDataCount()
    {
        if (m_CollectionDataCount != 0)
        {
            return m_CollectionDataCount;
        }

        var assignmentList = Resources.LoadAll("COLLECTION", typeof(CollectionData));

        foreach (CollectionData collectionData in assignmentList)
        {
            m_CollectionDataCount++;
        }

        return m_CollectionDataCount;
    }


    //リソース、AssetBundleの全てのコレクションデータの名称をリストにして返す
    public List<string> GetAllCollectionDataName()
    {

        // Resources numbers come first, in load order, then AssetBundle names containing "cd" with
        // bundle_ab_ removed, e.g. bundle_ab_cd01 becomes cd01.
        List<string> s_CollectionDataName = new List<string>();


        // This call also copies sheet fields onto each asset, though only collectionNumber is used
        // here.
        List<CollectionData> resourceCollection = GetAllCollectionData();

        for(int i = 0; i < resourceCollection.Count; i++)
        {
            s_CollectionDataName.Add(resourceCollection[i].collectionNumber);
        }

        string collectionName = string.Empty;
        for (int i = 0; i < SingletonMonoBehaviour<CollectionCore>.Instance.GetAllAssetBundleCount(); i++)
        {
            collectionName = AssetBundleManager.GetAllAssetBundleName()[i];
            // Any bundle name lacking "cd" is skipped and does not appear in the result.
            if (!collectionName.Contains("cd"))
            {
                continue;
            }

            collectionName = collectionName.Replace("bundle_ab_",string.Empty);
            s_CollectionDataName.Add(collectionName);

        }
        return s_CollectionDataName;
    }

    /// <summary>
    /// Single-index form of GetAllUnlockData: a missing key is saved as 0 before loading, so the
    /// result is 0 or the value UnlockData stored.
    /// </summary>
    public int GetUnlockData(int _cNumber)
    {
        if (!ES2.Exists("SData?tag=COLLECTION_UNLOCK" + _cNumber + "&encrypt=true&encryptiontype=obfuscate&password=PASSWORD_PLACEHOLDER"))
        {
            ES2.Save(0, "SData?tag=COLLECTION_UNLOCK" + _cNumber + "&encrypt=true&encryptiontype=obfuscate&password=PASSWORD_PLACEHOLDER");
        }
        return ES2.Load<int>("SData?tag=COLLECTION_UNLOCK" + _cNumber + "&encrypt=true&encryptiontype=obfuscate&password=PASSWORD_PLACEHOLDER");
    }

    //AssetBundleに格納されているコレクションデータの総数を返す
    public int GetAllAssetBundleCount()
    {
        // Counts every bundle name AssetBundleManager reports; the name-list and key-count methods
        // use it as their loop bound.
        return AssetBundleManager.GetAllAssetBundleName().Length;
    }


    //AssetBundleのキーを指定してそのコレクション数を取得する
    public int GetKeyAssetBundleCount(string _key)
    {
        // Matching is by substring, so a key counts every name that contains it anywhere.
        List<string> sameKeyABNameList = new List<string>();

        string[] allABName = AssetBundleManager.GetAllAssetBundleName();


        for (int i = 0; i < GetAllAssetBundleCount(); i++)
        {
            if (allABName[i].Contains(_key))
            {
                sameKeyABNameList.Add(allABName[i]);
            }
        }

        return sameKeyABNameList.Count;
    }


    //影サイズの取得
    private ShadowType GetShadowType(string _type)
    {
        // Enum.Parse is case-sensitive and throws when the sheet value names no ShadowType member.
        return (ShadowType)System.Enum.Parse(typeof(ShadowType), _type);
    }

    /// <summary>
    /// Ids containing "cd" are read from the AssetBundle; other ids load COLLECTION/&lt;id&gt; from
    /// Resources and get size, weight, text and shadow copied from the matching sheet row. The
    /// values are written onto the loaded asset object itself.
    /// </summary>
    public CollectionData GetCollectionData(string _collectionId)
    {
        CollectionData cData = null;
        if (_collectionId.Contains("cd"))
        {
            cData = GetABCollectionData(_collectionId);
        }
        else
        {
            cData = Resources.Load("COLLECTION/" + _collectionId, typeof(CollectionData)) as CollectionData;

            // NA is tested before AL, so a number containing both uses sheet 0.
            if (cData.collectionNumber.Contains("NA"))
            {
                // The scan does not stop at a match, so with duplicate FishIDs the last matching
                // row wins.
                for (int i = 0; i < m_ExcelData.sheets[0].list.Count; i++)
                {

                    if (cData.collectionNumber == m_ExcelData.sheets[0].list[i].FishID)
                    {
                        cData.collectionSizeData.min = m_ExcelData.sheets[0].list[i].MInSize;
                        cData.collectionSizeData.max = m_ExcelData.sheets[0].list[i].MaxSize;
                        cData.collectionWeightData.min = m_ExcelData.sheets[0].list[i].MinWeight;
                        cData.collectionWeightData.max = m_ExcelData.sheets[0].list[i].MaxWeight;

                        cData.collectionDetail = m_ExcelData.sheets[0].list[i].Info1;
                        cData.collectionBunpu = m_ExcelData.sheets[0].list[i].Info2;
                        cData.collectionSeitai = m_ExcelData.sheets[0].list[i].Info3;
                        cData.collectionShokusei = m_ExcelData.sheets[0].list[i].Info4;
                        cData.collectionSonota = m_ExcelData.sheets[0].list[i].Info5;
                        cData.collectionShadow = GetShadowType(m_ExcelData.sheets[0].list[i].ShadowType);
                    }

                }
            }
            else if (cData.collectionNumber.Contains("AL"))
            {
                // With no matching AL row nothing is copied and the asset keeps its own values.
                for (int i = 0; i < m_ExcelData.sheets[1].list.Count; i++)
                {

                    if (cData.collectionNumber == m_ExcelData.sheets[1].list[i].FishID)
                    {
                        cData.collectionSizeData.min = m_ExcelData.sheets[1].list[i].MInSize;
                        cData.collectionSizeData.max = m_ExcelData.sheets[1].list[i].MaxSize;
                        cData.collectionWeightData.min = m_ExcelData.sheets[1].list[i].MinWeight;
                        cData.collectionWeightData.max = m_ExcelData.sheets[1].list[i].MaxWeight;

                        cData.collectionDetail = m_ExcelData.sheets[1].list[i].Info1;
                        cData.collectionBunpu = m_ExcelData.sheets[1].list[i].Info2;
                        cData.collectionSeitai = m_ExcelData.sheets[1].list[i].Info3;
                        cData.collectionShokusei = m_ExcelData.sheets[1].list[i].Info4;
                        cData.collectionSonota = m_ExcelData.sheets[1].list[i].Info5;
                        cData.collectionShadow = GetShadowType(m_ExcelData.sheets[1].list[i].ShadowType);
                    }

                }
            }
        }


        return cData;
    }

    //全てのコレクションデータのリストを返す
    public List<CollectionData> GetAllCollectionData()
    {

        List<CollectionData> collectionList = new List<CollectionData>();

        // Applies the same sheet merge as GetCollectionData to every Resources asset; assets with
        // neither NA nor AL are added unchanged, and AssetBundle entries are not included.
        var assignmentList = Resources.LoadAll("COLLECTION", typeof(CollectionData));

        foreach (CollectionData collectionData in assignmentList)
        {
            if (collectionData.collectionNumber.Contains("NA"))
            {


                for (int i = 0; i < m_ExcelData.sheets[0].list.Count; i++)
                {

                    if (collectionData.collectionNumber == m_ExcelData.sheets[0].list[i].FishID)
                    {
                        collectionData.collectionSizeData.min = m_ExcelData.sheets[0].list[i].MInSize;
                        collectionData.collectionSizeData.max = m_ExcelData.sheets[0].list[i].MaxSize;
                        collectionData.collectionWeightData.min = m_ExcelData.sheets[0].list[i].MinWeight;
                        collectionData.collectionWeightData.max = m_ExcelData.sheets[0].list[i].MaxWeight;

                        collectionData.collectionDetail = m_ExcelData.sheets[0].list[i].Info1;
                        collectionData.collectionBunpu = m_ExcelData.sheets[0].list[i].Info2;
                        collectionData.collectionSeitai = m_ExcelData.sheets[0].list[i].Info3;
                        collectionData.collectionShokusei = m_ExcelData.sheets[0].list[i].Info4;
                        collectionData.collectionSonota = m_ExcelData.sheets[0].list[i].Info5;
                        collectionData.collectionShadow = GetShadowType(m_ExcelData.sheets[0].list[i].ShadowType);
                    }

                }
            }
            else if (collectionData.collectionNumber.Contains("AL"))
            {
                for (int i = 0; i < m_ExcelData.sheets[1].list.Count; i++)
                {

                    if (collectionData.collectionNumber == m_ExcelData.sheets[1].list[i].FishID)
                    {
                        collectionData.collectionSizeData.min = m_ExcelData.sheets[1].list[i].MInSize;
                        collectionData.collectionSizeData.max = m_ExcelData.sheets[1].list[i].MaxSize;
                        collectionData.collectionWeightData.min = m_ExcelData.sheets[1].list[i].MinWeight;
                        collectionData.collectionWeightData.max = m_ExcelData.sheets[1].list[i].MaxWeight;

                        collectionData.collectionDetail = m_ExcelData.sheets[1].list[i].Info1;
                        collectionData.collectionBunpu = m_ExcelData.sheets[1].list[i].Info2;
                        collectionData.collectionSeitai = m_ExcelData.sheets[1].list[i].Info3;
                        collectionData.collectionShokusei = m_ExcelData.sheets[1].list[i].Info4;
                        collectionData.collectionSonota = m_ExcelData.sheets[1].list[i].Info5;
                        collectionData.collectionShadow = GetShadowType(m_ExcelData.sheets[1].list[i].ShadowType);
                    }

                }
            }

            // Each asset is added whether or not a sheet row matched.
            collectionList.Add(collectionData);
        }

        return collectionList;
    }



    //指定した範囲内にその生物が出現できるかを判断する
    private bool CheckLocationData(LocationData _lData, float _longitude, float _latitude, WeatherCore.Prefecture _location)
    {
        // Inclusive box test: longitude and latitude must both lie in their start..end ranges, and
        // _location is not used. E.g. longitude range 139..140 accepts 139.5 but rejects 140.1.
        bool longitudeJudg = false;
        bool latitudeJudg = false;


        if (_longitude >= _lData.startLongitude && _longitude <= _lData.endLongitude)
        {
            longitudeJudg = true;
        }

        if (_latitude >= _lData.startLatitude && _latitude <= _lData.endLatitude)
        {
            latitudeJudg = true;
        }

        if (longitudeJudg && latitudeJudg)
        {
            Debug.Log("緯度経度ok");

            return true;
        }

        return false;
    }


    //指定した範囲内に天候データが存在するか
    private bool CheckWeatherData(WeatherData _wData, double _temperature, Weather _weather)
    {

        // Passes only when the temperature is within startTemperture..endTemperture inclusive and
        // _weather is in the weather list; an empty list never passes.
        bool temperatureJudg = false;
        bool weatherJudg = false;

        //気温による判定
        if (_wData.startTemperture <= _temperature && _wData.endTemperture >= _temperature)
        {
            temperatureJudg = true;
            Debug.Log("気温OK");

        }


        int count = 0;

        // 天気リストによる判定
        for (int i = 0; i < _wData.weather.Count; i++)
        {
            // Scanning continues after a match; the flag only ever turns true.
            if (_wData.weather[i] == _weather)
            {
                weatherJudg = true;
                Debug.Log("天気OK");
            }

        }


        if (temperatureJudg && weatherJudg)
        {
            return true;
        }

        return false;
    }


    private bool CheckLifeTimeData(TimeData _tData)
    {

        // Plain inclusive comparisons on hour (0-23) and month (1-12); e.g. startTime 6 and
        // endTime 18 pass from 6:00 through 18:59.
        bool timeJudg = false;
        bool monthJudg = false;


        // Read once so that both checks use the same local time.
        System.DateTime nowTime = System.DateTime.Now;

        //時間の判定
        if (_tData.startTime <= nowTime.Hour && _tData.endTime >= nowTime.Hour)
        {
            timeJudg = true;
            Debug.Log("出現時間OK");
        }

        //時期の判定
        if (_tData.startMonth <= nowTime.Month && _tData.endMonth >= nowTime.Month)
        {
            monthJudg = true;
            Debug.Log("出現季節OK");
        }


        if (timeJudg && monthJudg)
        {
            return true;
        }

        return false;
    }


    public bool CheckPrefectureList(string _preData, WeatherCore.Prefecture _location)
    {
        // Splits a comma list of prefecture numbers and returns true at the first entry equal to
        // the enum's integer value; e.g. "13,14," with location 14 passes and the trailing empty
        // entry is skipped. int.Parse throws on a non-numeric entry.
        string[] preData = _preData.Split(',');


        foreach (var s in preData)
        {
            if(s == string.Empty || s == null)
            {
                continue;
            }

            if (int.Parse(s) == (int)_location)
            {
                return true;
            }
        }

        return false;
    }
    


    //指定した座標、地域、気温、天気にて出現できる生物をリストで返す
    public List<CollectionData> GetCreatureCollectionDataList(float _longitude, float _latitude, WeatherCore.Prefecture _location, double _temperature, Weather _weather)
    {

        // Candidates are all Resources collection assets followed by one asset per name in
        // AssetCore's m_CollectionAssetList; those passing all three checks are returned in that
        // order, or an empty list if none pass.
        List<CollectionData> allCollectionData = new List<CollectionData>();

        //全ての条件にあてはまる生物を格納するリスト
        List<CollectionData> ableCollectionData = new List<CollectionData>();




        //resource内のコレクションデータを追加していく
        var assignmentList = Resources.LoadAll("COLLECTION", typeof(CollectionData));

        // These assets are taken as loaded, without the sheet fields that GetAllCollectionData
        // copies in.
        foreach (CollectionData collection in assignmentList)
        {
            allCollectionData.Add(collection);
        }




        //AssetBundleの全てのリストを検索する
        for (int i = 0; i < SingletonMonoBehaviour<AssetCore>.Instance.m_CollectionAssetList.Count; i++)
        {
            string assetBundleName = SingletonMonoBehaviour<AssetCore>.Instance.m_CollectionAssetList[i];

            // The prefix is removed only for the asset name while the full string stays the bundle
            // name, e.g. bundle bundle_ab_cd02 with asset cd02, the same naming
            // GetABCollectionData uses.
            if (assetBundleName.Contains("bundle_ab_"))
            {
                assetBundleName = assetBundleName.Replace("bundle_ab_",string.Empty);
            }

            //コレクションデータを取得する
            CollectionData collection = AssetBundleManager.GetAsset<CollectionData>(SingletonMonoBehaviour<AssetCore>.Instance.m_CollectionAssetList[i],assetBundleName);

            allCollectionData.Add(collection);
        }



        //各条件に当てはまっているかを判定する

        for (int i = 0; i < allCollectionData.Count; i++)
        {
            //地域判定の結果
            bool totalJudg = false;

            //地域判定
            if (allCollectionData[i].collectionNumber.Contains("NA"))
            {
                Debug.Log("エクセルデータから見つけました");
                // For NA and AL entries the region comes from the Prefecture column of the row
                // with the same FishID, and coordinates are ignored; with no such row the region
                // test fails.
                for (int j = 0; j < m_ExcelData.sheets[0].list.Count; j++)
                {
                    if (allCollectionData[i].collectionNumber == m_ExcelData.sheets[0].list[j].FishID)
                    {
                       if(CheckPrefectureList(m_ExcelData.sheets[0].list[j].Prefecture, _location))
                        {
                            totalJudg = true;
                        }

                    }
                }
            }
            else if (allCollectionData[i].collectionNumber.Contains("AL"))
            {
                Debug.Log("エクセルデータから見つけました");
                for (int j = 0; j < m_ExcelData.sheets[1].list.Count; j++)
                {
                    if (allCollectionData[i].collectionNumber == m_ExcelData.sheets[1].list[j].FishID)
                    {
                        if(CheckPrefectureList(m_ExcelData.sheets[1].list[j].Prefecture, _location))
                        {
                            totalJudg = true;
                        }
                    }
                }
            }
            else
            {
                // All other entries use the coordinate box in collectionApperData.location.
                totalJudg = CheckLocationData(allCollectionData[i].collectionApperData.location, _longitude, _latitude, _location);
            }



            //天気判定
            bool weatherJudg = CheckWeatherData(allCollectionData[i].collectionApperData.weather, _temperature, _weather);

            //時間判定
            bool lifeTimeJudg = CheckLifeTimeData(allCollectionData[i].collectionApperData.time);


            // Weather and time always come from collectionApperData, even for entries backed by a
            // sheet row; all three flags must be true.
            Debug.Log(allCollectionData[i].collectionName + ":地域:" + totalJudg + "天気:" + weatherJudg + "時期:" + lifeTimeJudg);

            //最後にすべて判定する
            if (totalJudg && weatherJudg && lifeTimeJudg)
            {
                ableCollectionData.Add(allCollectionData[i]);
            }
        }


        Debug.Log("緯度" + _longitude + "経度" + _latitude);
        Debug.Log(ableCollectionData.Count + "匹の生物が存在します");

        return ableCollectionData;
    }



    //特定の生物の捕獲数を返す
    public int GetCreatureTotalCount(string _id)
    {
        // Per-id TOTAL_COUNT key, created as 0 on first read; the tag and id are joined with no
        // separator.
        if (!ES2.Exists("SData?tag=TOTAL_COUNT" + _id + "&encrypt=true&encryptiontype=obfuscate&password=PASSWORD_PLACEHOLDER"))
        {
            ES2.Save(0, "SData?tag=TOTAL_COUNT" + _id + "&encrypt=true&encryptiontype=obfuscate&password=PASSWORD_PLACEHOLDER");
        }
        return ES2.Load<int>("SData?tag=TOTAL_COUNT" + _id + "&encrypt=true&encryptiontype=obfuscate&password=PASSWORD_PLACEHOLDER");
    }
    //特定の生物の体長の記録を返す
    public float GetCreatureMaxSize(string _id)
    {
        // Same lazy default as the count, saved as 0f under the MAX_SIZE tag; the weight getter
        // below does the same under MAX_WEIGHT.
        if (!ES2.Exists("SData?tag=MAX_SIZE" + _id + "&encrypt=true&encryptiontype=obfuscate&password=PASSWORD_PLACEHOLDER"))
        {
            ES2.Save(0f, "SData?tag=MAX_SIZE" + _id + "&encrypt=true&encryptiontype=obfuscate&password=PASSWORD_PLACEHOLDER");
        }
        return ES2.Load<float>("SData?tag=MAX_SIZE" + _id + "&encrypt=true&encryptiontype=obfuscate&password=PASSWORD_PLACEHOLDER");
    }
    //特定の生物の体重の記録を返す
    public float GetCreatureMaxWeight(string _id)
    {
        if (!ES2.Exists("SData?tag=MAX_WEIGHT" + _id + "&encrypt=true&encryptiontype=obfuscate&password=PASSWORD_PLACEHOLDER"))
        {
            ES2.Save(0f, "SData?tag=MAX_WEIGHT" + _id + "&encrypt=true&encryptiontype=obfuscate&password=PASSWORD_PLACEHOLDER");
        }
        return ES2.Load<float>("SData?tag=MAX_WEIGHT" + _id + "&encrypt=true&encryptiontype=obfuscate&password=PASSWORD_PLACEHOLDER");
    }


    //生物データの更新
    public void UpdateCreatureTotalCount(string _id, int _count)
    {
        //現在の捕獲数に_count加算して保存する
        int creatureTotalCount = GetCreatureTotalCount(_id) + _count;
        // The read creates the default first, so on a first call the saved value is just _count;
        // e.g. stored 4 plus _count 2 saves 6.
        ES2.Save(creatureTotalCount, "SData?tag=TOTAL_COUNT" + _id + "&encrypt=true&encryptiontype=obfuscate&password=PASSWORD_PLACEHOLDER");
    }
    public void UpdateCreatureMaxSize(string _id, float _size)
    {
        // Keeps the larger of the stored record and the new value; e.g. record 30.5 with _size 28
        // stays 30.5, while 32 replaces it.
        float maxSize = Mathf.Max(GetCreatureMaxSize(_id), _size);

        ES2.Save(maxSize, "SData?tag=MAX_SIZE" + _id + "&encrypt=true&encryptiontype=obfuscate&password=PASSWORD_PLACEHOLDER");
    }
    public void UpdateCreatureMaxWeight(string _id, float _weight)
    {
        // Same keep-the-maximum rule, applied to the weight record.
        float maxWeight = Mathf.Max(GetCreatureMaxWeight(_id), _weight);
        ES2.Save(maxWeight, "SData?tag=MAX_WEIGHT" + _id + "&encrypt=true&encryptiontype=obfuscate&password=PASSWORD_PLACEHOLDER");
    }



    //AssetBundleからコレクション検索
    public bool CheckABCollectionData(string _collectionId)
    {
        // Joins all bundle names with commas and tests for a substring, so a partial id such as
        // cd1 also matches a name like bundle_ab_cd12.
        string names = string.Join(",", AssetBundleManager.GetAllAssetBundleName());
        return names.Contains(_collectionId);
    }

    //AssetBundleからそのIDを検索して、コレクションデータを返す
    public CollectionData GetABCollectionData(string _collectionId)
    {
        Debug.Log("bundle_" + _collectionId);
        Debug.Log(_collectionId);

        // The bundle is named bundle_ab_ plus the id, and the asset inside it is named by the id
        // alone.
        CollectionData cData = AssetBundleManager.GetAsset<CollectionData>("bundle_ab_" + _collectionId, _collectionId);


        return cData;
    }


    //図鑑データのアンロックデータを全て削除する
    public void DeleateAllUnlockData()
    {
        // Only indices below the Resources count are deleted, so keys saved by UnlockData at
        // higher indices remain.
        for(int i = 0; i < GetResourceInCollectionDataCount(); i++)
        {
            if (ES2.Exists("SData?tag=COLLECTION_UNLOCK" + i + "&encrypt=true&encryptiontype=obfuscate&password=PASSWORD_PLACEHOLDER"))
            {
                ES2.Delete("SData?tag=COLLECTION_UNLOCK" + i + "&encrypt=true&encryptiontype=obfuscate&password=PASSWORD_PLACEHOLDER");
            }
        }

    }


    //指定した_cNumberのアンロックデータを1にする
    public void UnlockData(int _cNumber)
    {
        // Any index is accepted; GetAllUnlockData reads back only indices below the Resources
        // count.
        ES2.Save(1, "SData?tag=COLLECTION_UNLOCK" + _cNumber + "&encrypt=true&encryptiontype=obfuscate&password=PASSWORD_PLACEHOLDER");
    }
}
