/*
 * Keeps the selected pond's state and saves per-pond and trap values through ES2, under tags in
 * the SData file. Pond definitions come from PondData assets in Resources or from asset bundles
 * named bundle_ab_ponddata plus an ID, and the local asset wins when an ID exists in both.
 * GetPondDataNumber and GetBundleName fill caches on first use, and later lookups reuse them.
 * LoadPondData or LoadSceneChange resolves an ID, fills m_Ponds, m_Prefecture, m_PondID and
 * m_PondDataInfo, then switches to the Pond scene or runs a callback.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;
using System;

public class PondCore : SingletonMonoBehaviour<PondCore>
{
  /// <summary>
  /// Every key starts with this, naming the SData file and a tag in it; the rest of the key is the
  /// tag, for example "7AMOUNT_WATER" for pass "7".
  /// </summary>
  private const string SAVE_TAG = "SData?tag=";
  /// <summary>
  /// Appended to every key in this class, so each save, load, existence check and delete builds its
  /// key the same way.
  /// </summary>
  private const string SAVE_OPTION = "&encrypt=true&encryptiontype=obfuscate&password=ES2_PASSWORD";

  public PondBigMapTable[] m_BigMapTable;
  public PondMapTable m_MapTable;
  /// <summary>
  /// Cache of pond numbers parsed from Resources; while it is empty, GetPondDataNumber reads
  /// Resources again.
  /// </summary>
  private List<int> m_LocalPondDataNumbers = new List<int>();
  /// <summary>
  /// Asset bundle names, queried once by GetBundleName and reused by every bundle lookup.
  /// </summary>
  private string[] m_AssetBundleNames;
  /// <summary>
  /// Filled in the same order as m_LocalPondDataNumbers, each entry "PondData" plus the number;
  /// stays null until GetPondDataNumber or GetPondData runs.
  /// </summary>
  private string[] m_LocalPondDataNames;

  public string m_SetPondName;
  public WeatherCore.Prefecture m_Prefecture;
  public PondDataInfo m_PondDataInfo;
  public PondData m_PickPondData;
  public List<string> m_UnlockedPondNames;
  public bool m_DirectFrickGame;
  public int m_PondID;
  /// <summary>
  /// Both load methods clear this first, so after a load it holds just the one pond that was
  /// resolved.
  /// </summary>
  public List<PondParametor> m_Ponds = new List<PondParametor>();

  [System.Serializable]
  public class PondParametor
  {
    public string name;
    public string imagePath;
    public float Longitude;
    public float Latitude;
    public WeatherCore.Prefecture Location;

    public float Position_x;
    public float Position_y;

    public int PondID;
    public float PondDepth;
    public int bossRound;
    public string[] creature;
    public int[] creaturepercent;

    public List<FrickCore.FrickData> uniqueList;
    public List<FrickCore.FrickData> uniqueBossList;
    public int pondRank;

    /// <summary>
    /// creature and creaturepercent are left unset by this constructor.
    /// </summary>
    public PondParametor(string n, string i, float lo, float la, WeatherCore.Prefecture loc,
   float posx, float posy, int id, float _depth, int _bossR, List<FrickCore.FrickData> _uList, List<FrickCore.FrickData> _uBList, int _pRank)
    {
      name = n; imagePath = i; Longitude = lo; Latitude = la; Location = loc; Position_x = posx;
      Position_y = posy; PondID = id; PondDepth = _depth;
      bossRound = _bossR;
      uniqueList = _uList;
      uniqueBossList = _uBList;

      pondRank = _pRank;
    }
  }
  /// <summary>
  /// The index comes from the player's big-map setting, so m_BigMapTable needs an entry for every
  /// value that setting can take.
  /// </summary>
  protected override void Init()
  {
    m_BigMapTable[PlayerCore.Instance.GetBigMapSetting()].GetAllPondMap();
  }

  public void GetAllPondMapData()
  {
    m_BigMapTable[PlayerCore.Instance.GetBigMapSetting()].GetAllPondMap();
  }

  public List<string> GetAllPondMapName()
  {
    return m_BigMapTable[PlayerCore.Instance.GetBigMapSetting()].GetAllPondMapName();
  }

  public List<Sprite> GetAllPondMapSprite()
  {
    return m_BigMapTable[PlayerCore.Instance.GetBigMapSetting()].GetAllPondMapSprite();
  }

  /// <summary>
  /// Per-pond keys put _pass in front of the name, so pass "7" gives tag "7TRAP_TOTAL_POWER"; the
  /// matching Get, Check and DestroyTrap calls must use the same pass.
  /// </summary>
  public void SaveTrapToralPower(int _savepass, string _pass)
  {
    ES2.Save(_savepass, SAVE_TAG + _pass + "TRAP_TOTAL_POWER" + SAVE_OPTION);
  }

  public void SaveTrapEnduranceTime(int _savepass, string _pass)
  {
    ES2.Save(_savepass, SAVE_TAG + _pass + "TRAP_ENDURANCE_TIME" + SAVE_OPTION);
  }
  public bool CheckTrapEnduranceTime(string _pass)
  {
    return ES2.Exists(SAVE_TAG + _pass + "TRAP_ENDURANCE_TIME" + SAVE_OPTION);
  }

  /// <summary>
  /// Trap cap and count have no pass in their keys, so one value is shared by all ponds.
  /// </summary>
  public void SaveTrapMaxCap(int _savepass)
  {
    ES2.Save(_savepass, SAVE_TAG + "TRAP_MAX_CAP" + SAVE_OPTION);
  }

  public void SaveTrapCount(int _savepass)
  {
    ES2.Save(_savepass, SAVE_TAG + "TRAP_COUNT" + SAVE_OPTION);
  }

  public void SavePondPullOut(bool _savepass, string _pass)
  {
    ES2.Save(_savepass, SAVE_TAG + _pass + "POND_PULLOUT" + SAVE_OPTION);
  }

  public void SaveUsedBatteryItem(string _savepass, string _pass)
  {
    ES2.Save(_savepass, SAVE_TAG + _pass + "USED_BATTERY" + SAVE_OPTION);
  }
  public void SaveUsedPullOutItem(string _savepass, string _pass)
  {
    ES2.Save(_savepass, SAVE_TAG + _pass + "USED_PULLOUT" + SAVE_OPTION);
  }
  public void SaveUsedBoostItem(string _savepass, string _pass)
  {
    ES2.Save(_savepass, SAVE_TAG + _pass + "USED_BOOST" + SAVE_OPTION);
  }
  public bool CheckUsedBatteryItem(string _pass)
  {
    return ES2.Exists(SAVE_TAG + _pass + "USED_BATTERY" + SAVE_OPTION);
  }

  public bool CheckUsedPullOutItem(string _pass)
  {
    return ES2.Exists(SAVE_TAG + _pass + "USED_PULLOUT" + SAVE_OPTION);
  }
  public bool CheckBoostItem(string _pass)
  {
    return ES2.Exists(SAVE_TAG + _pass + "USED_BOOST" + SAVE_OPTION);
  }
  public bool CheckPondPullOut(string _pass)
  {
    return ES2.Exists(SAVE_TAG + _pass + "POND_PULLOUT" + SAVE_OPTION);
  }

  /// <summary>
  /// Loads with no Exists check, so the value must have been saved first.
  /// </summary>
  public int GetTrapToralPower(string _pass)
  {
    return ES2.Load<int>(SAVE_TAG + _pass + "TRAP_TOTAL_POWER" + SAVE_OPTION);
  }

  public int GetTrapEnduranceTime(string _pass)
  {
    return ES2.Load<int>(SAVE_TAG + _pass + "TRAP_ENDURANCE_TIME" + SAVE_OPTION);
  }

  /// <summary>
  /// Writes 0 on the first read, so a missing count reads as 0 and the key exists afterwards.
  /// </summary>
  public int GetTrapCount()
  {
    if (!ES2.Exists(SAVE_TAG + "TRAP_COUNT" + SAVE_OPTION))
    {
      SaveTrapCount(0);
    }
    return ES2.Load<int>(SAVE_TAG + "TRAP_COUNT" + SAVE_OPTION);
  }
  /// <summary>
  /// Stores 2 on the first read, so a new player starts with a cap of 2 until SaveTrapMaxCap
  /// changes it.
  /// </summary>
  public int GetTrapMaxCap()
  {
    if (!ES2.Exists(SAVE_TAG + "TRAP_MAX_CAP" + SAVE_OPTION))
    {
      SaveTrapMaxCap(2);
    }
    return (ES2.Load<int>(SAVE_TAG + "TRAP_MAX_CAP" + SAVE_OPTION));
  }

  /// <summary>
  /// Like the other item getters, this expects the key to exist; call the matching Check method
  /// first.
  /// </summary>
  public bool GetPondPullOut(string _pass)
  {
    return ES2.Load<bool>(SAVE_TAG + _pass + "POND_PULLOUT" + SAVE_OPTION);
  }
  public string GetUsedBatteryItem(string _pass)
  {
    return ES2.Load<string>(SAVE_TAG + _pass + "USED_BATTERY" + SAVE_OPTION);
  }
  public string GetUsedPullOutItem(string _pass)
  {
    return ES2.Load<string>(SAVE_TAG + _pass + "USED_PULLOUT" + SAVE_OPTION);
  }
  public string GetUsedBoostItem(string _pass)
  {
    return ES2.Load<string>(SAVE_TAG + _pass + "USED_BOOST" + SAVE_OPTION);
  }
  /// <summary>
  /// Removes both values written by SaveTrapToralPower and SaveTrapEnduranceTime, so
  /// CheckTrapEnduranceTime reports false afterwards.
  /// </summary>
  public void DestroyTrap(string _pass)
  {
    ES2.Delete(SAVE_TAG + _pass + "TRAP_ENDURANCE_TIME" + SAVE_OPTION);
    ES2.Delete(SAVE_TAG + _pass + "TRAP_TOTAL_POWER" + SAVE_OPTION);
  }

  public void DestroyUsedBatteryItem(string _pass)
  {
    ES2.Delete(SAVE_TAG + _pass + "USED_BATTERY" + SAVE_OPTION);
  }

  public void DestroyUsedPullOutItem(string _pass)
  {
    ES2.Delete(SAVE_TAG + _pass + "USED_PULLOUT" + SAVE_OPTION);
  }

  public void DestroyBoostItem(string _pass)
  {
    ES2.Delete(SAVE_TAG + _pass + "USED_BOOST" + SAVE_OPTION);
  }
  public void SavePondAmountWater(int _amountwater, string _pass)
  {
    ES2.Save(_amountwater, SAVE_TAG + _pass + "AMOUNT_WATER" + SAVE_OPTION);
  }
  /// <summary>
  /// Stores 0 for this pond on the first read, so a pond with no saved water reads as 0.
  /// </summary>
  public int GetPondAmountWater(string _pass)
  {
    if (!ES2.Exists(SAVE_TAG + _pass + "AMOUNT_WATER" + SAVE_OPTION))
    {
      ES2.Save(0, SAVE_TAG + _pass + "AMOUNT_WATER" + SAVE_OPTION);
    }
    return ES2.Load<int>(SAVE_TAG + _pass + "AMOUNT_WATER" + SAVE_OPTION);
  }

  public void DestroyAmountWater(string _pass)
  {
    ES2.Delete(SAVE_TAG + _pass + "AMOUNT_WATER" + SAVE_OPTION);
  }

  /// <summary>
  /// A Unity object's ToString has the form "name (Type)". "PondData12 (PondData)" loses both
  /// "PondData" parts to give "12 ()", then loses "()" to give "12 ", and int.Parse accepts the
  /// trailing space, giving 12. An asset name with any other text makes int.Parse throw.
  /// </summary>
  public List<int> GetPondDataNumber()
  {
    // Returns the cached list object itself, so every caller shares it.
    if (m_LocalPondDataNumbers.Count != 0) return m_LocalPondDataNumbers;

    UnityEngine.Object[] all = Resources.LoadAll("PondData", typeof(PondData));
    // Sized to the asset count; the loop below fills it from the parsed numbers, keeping their
    // order.
    m_LocalPondDataNames = new string[all.Length];
    foreach (PondData pd in all)
    {
      var name = pd.ToString();
      name = name.Replace("PondData", string.Empty);
      name = name.Replace("()", string.Empty);
      Debug.Log(name);
      m_LocalPondDataNumbers.Add(int.Parse(name));
    }

    for (int i = 0; i < m_LocalPondDataNumbers.Count; i++)
    {
      m_LocalPondDataNames[i] = "PondData" + m_LocalPondDataNumbers[i];
    }
    return m_LocalPondDataNumbers;
  }

  public string[] GetLocalPondData()
  {
    return m_LocalPondDataNames;
  }

  public PondData GetPondData(string _pass)
  {
    // Fills the same caches as GetPondDataNumber when nothing has loaded them yet.
    if (m_LocalPondDataNames == null)
    {
      UnityEngine.Object[] all = Resources.LoadAll("PondData", typeof(PondData));
      m_LocalPondDataNames = new string[all.Length];
      foreach (PondData pd in all)
      {
        var name = pd.ToString();
        name = name.Replace("PondData", string.Empty);
        name = name.Replace("()", string.Empty);
        m_LocalPondDataNumbers.Add(int.Parse(name));
      }

      for (int i = 0; i < m_LocalPondDataNumbers.Count; i++)
      {
        m_LocalPondDataNames[i] = "PondData" + m_LocalPondDataNumbers[i];
      }
    }


    // Matches whole names, so "PondData1" never returns PondData12; a name not in the cache gives
    // null.
    for (int i = 0; i < m_LocalPondDataNames.Length; i++)
    {
      if (_pass == m_LocalPondDataNames[i])
      {
        return Resources.Load("PondData/" + m_LocalPondDataNames[i]) as PondData;
      }
    }

    return null;
  }

  public void SaveLastPond(int _id)
  {
    ES2.Save(_id, SAVE_TAG + "PONDLAST" + SAVE_OPTION);
  }

  /// <summary>
  /// Expects a saved value; GetIsSavePond tells whether one exists.
  /// </summary>
  public int GetLastPond()
  {
    return ES2.Load<int>(SAVE_TAG + "PONDLAST" + SAVE_OPTION);
  }

  public bool GetIsSavePond()
  {
    return ES2.Exists(SAVE_TAG + "PONDLAST" + SAVE_OPTION);
  }

  public void DestroyLastPond()
  {
    ES2.Delete(SAVE_TAG + "PONDLAST" + SAVE_OPTION);
  }
  /// <summary>
  /// Stores false on the first read, so every pond asked about gets a key, which SaveUnlockPond
  /// later sets to true; ID 12 uses tag "UNLOCK12".
  /// </summary>
  public bool GetUnlockPond(int _pondID)
  {
    if (!ES2.Exists(SAVE_TAG + "UNLOCK" + _pondID + SAVE_OPTION))
    {
      ES2.Save(false, SAVE_TAG + "UNLOCK" + _pondID + SAVE_OPTION);
    }
    return ES2.Load<bool>(SAVE_TAG + "UNLOCK" + _pondID + SAVE_OPTION);
  }

  /// <summary>
  /// Returns one flag per known pond: local IDs first, in the order GetPondDataNumber found them,
  /// then bundle IDs not already listed. With local [1, 2] and bundle [2, 5], the result holds the
  /// flags for 1, 2 and 5 in that order.
  /// </summary>
  public List<bool> GetUnlockAllPond()
  {
    var pondData = GetPondDataNumber();
    var outerpondData = SingletonMonoBehaviour<PondCore>.Instance.GetAssetBundlePondIDList();

    List<int> sortedData = new List<int>();
    List<bool> DecideUnlockList = new List<bool>();

    for (int i = 0; i < pondData.Count; i++)
    {
      DecideUnlockList.Add(GetUnlockPond(pondData[i]));
      sortedData.Add(pondData[i]);
    }

    bool isSearch = false;
    for (int i = 0; i < outerpondData.Count; i++)
    {
      isSearch = false;
      // DecideUnlockList and sortedData grow together, so this count also bounds sortedData.
      for (int ii = 0; ii < DecideUnlockList.Count; ii++)
      {
        if (outerpondData[i] == sortedData[ii])
        {
          isSearch = true;
          break;
        }
      }
      if (isSearch) continue;
      DecideUnlockList.Add(GetUnlockPond(outerpondData[i]));
      sortedData.Add(outerpondData[i]);
    }

    Debug.Log("池の個数は" + DecideUnlockList.Count);
    return DecideUnlockList;
  }
  public void SaveUnlockPond(int _pondID)
  {
    ES2.Save(true, SAVE_TAG + "UNLOCK" + _pondID + SAVE_OPTION);
  }

  public PondMapTable GetPondMapTable()
  {
    return m_MapTable;
  }

  public void StartFrickGame()
  {
    SingletonMonoBehaviour<SceneCore>.Instance.PowerChangeScene(SceneCore.SceneType.Frick);
  }

  /// <summary>
  /// Uses the ID stored by SaveLastPond, so a last pond must have been saved. A local pond calls
  /// _success and stays in the current scene, while a bundle pond switches to the Pond scene
  /// without calling _success. If the ID is found in neither, a system window leads back to the
  /// title.
  /// </summary>
  public void LoadPondData(UnityEngine.Events.UnityAction _success)
  {
    m_Ponds.Clear();
    var id = GetLastPond();

    // Local assets are checked before bundles, so an ID present in both loads from Resources.
    if (IsLocalPondData(id))
    {
      Debug.Log("ローカルに保存を確認しました。ローカルから池情報を読み込みます");
      var post = GetPondData("PondData" + id);
      // imagePath also receives the asset name, and the asset's pondID string must parse as an
      // int.
      m_Ponds.Add(new PondParametor(post.name, post.name, post.longitude, post.latitude, post.prefecture,
        post.mapLocation.x, post.mapLocation.y, int.Parse(post.pondID), post.depth, post.bossRound, post.m_FrickDataList, post.m_BossDataList, post.pondRank));

      m_Prefecture = post.prefecture;
      m_PondID = id;
      // Called to set m_PondDataInfo, which is null when nothing matches; the result only picks
      // the log line.
      if (IsPondDataInfo(post.pondID))
      {
        Debug.Log("PondDatainfoを取得しました");
      }
      else
      {
        Debug.Log("PondDatainfoを取得できませんでした");
      }

      Debug.Log("池を直接読み込みます");
      _success.Invoke();
    }
    else if (IsAssetBundlePondData(id.ToString()))
    {
      Debug.Log("アセットバンドルを確認しました。アセットバンドルから池情報を読み込みます");
      var post = GetAssetBundlePondData(id.ToString());
      m_Ponds.Add(new PondParametor(post.name, post.name, post.longitude, post.latitude, post.prefecture,
       post.mapLocation.x, post.mapLocation.y, int.Parse(post.pondID), post.depth, post.bossRound, post.m_FrickDataList, post.m_BossDataList, post.pondRank));

      m_Prefecture = post.prefecture;
      m_PondID = id;
      if (IsPondDataInfo(post.pondID))
      {
        Debug.Log("PondDatainfoを取得しました");
      }
      else
      {
        Debug.Log("PondDatainfoを取得できませんでした");
      }

      Debug.Log("池を直接読み込みます");
      SceneCore.Instance.PowerChangeScene(SceneCore.SceneType.Pond);
    }
    else
    {
      UiCore.Instance.SystemWindow("池データが存在しません。\nタイトルへ戻ります", SceneCore.Instance.BackTitle);
    }
  }

  /// <summary>
  /// Resolves an explicit ID the same way as LoadPondData, but both found cases switch to the Pond
  /// scene and no callback runs.
  /// </summary>
  public void LoadSceneChange(int _pondID)
  {
    m_Ponds.Clear();
    if (IsLocalPondData(_pondID))
    {
      Debug.Log("ローカルに保存を確認しました。ローカルから池情報を読み込みます");
      var post = GetPondData("PondData" + _pondID);
      m_Ponds.Add(new PondParametor(post.name, post.name, post.longitude, post.latitude, post.prefecture,
        post.mapLocation.x, post.mapLocation.y, int.Parse(post.pondID), post.depth, post.bossRound, post.m_FrickDataList, post.m_BossDataList, post.pondRank));

      m_Prefecture = post.prefecture;
      m_PondID = _pondID;
      if (IsPondDataInfo(post.pondID))
      {
        Debug.Log("PondDatainfoを取得しました");
      }
      else
      {
        Debug.Log("PondDatainfoを取得できませんでした");
      }
      SingletonMonoBehaviour<SceneCore>.Instance.PowerChangeScene(SceneCore.SceneType.Pond);
    }
    else if (IsAssetBundlePondData(_pondID.ToString()))
    {
      var post = GetAssetBundlePondData(_pondID.ToString());
      m_Ponds.Add(new PondParametor(post.name, post.name, post.longitude, post.latitude, post.prefecture,
       post.mapLocation.x, post.mapLocation.y, int.Parse(post.pondID), post.depth, post.bossRound, post.m_FrickDataList, post.m_BossDataList, post.pondRank));

      m_Prefecture = post.prefecture;
      m_PondID = _pondID;
      if (IsPondDataInfo(post.pondID))
      {
        Debug.Log("PondDatainfoを取得しました");
      }
      else
      {
        Debug.Log("PondDatainfoを取得できませんでした");
      }
      SingletonMonoBehaviour<SceneCore>.Instance.PowerChangeScene(SceneCore.SceneType.Pond);
    }
    else
    {
      UiCore.Instance.SystemWindow("池データが存在しません。\nタイトルへ戻ります", SceneCore.Instance.BackTitle);
    }
  }

  /// <summary>
  /// Any key containing "ab" anywhere takes the bundle path: "ab_pond3" loads asset "pond3" from
  /// bundle "bundle_ab_pond3". Other keys load from Resources/Sprites/Ponds.
  /// </summary>
  public Sprite GetPondSprite(string _sKey)
  {
    Sprite sprite = null;
    if (_sKey.Contains("ab"))
    {
      var bundleName = _sKey.Replace("ab_", string.Empty);
      sprite = AssetBundleManager.GetAsset<Sprite>("bundle_" + _sKey, bundleName);
    }
    else
    {
      sprite = Resources.Load("Sprites/Ponds/" + _sKey, typeof(Sprite)) as Sprite;
    }
    return sprite;
  }

  /// <summary>
  /// Cached on first call, so bundles that appear later are not seen by any lookup here.
  /// </summary>
  private string[] GetBundleName()
  {
    if (m_AssetBundleNames == null)
    {
      m_AssetBundleNames = AssetBundleManager.GetAllAssetBundleName();
    }
    return m_AssetBundleNames;
  }

  /// <summary>
  /// Counts every name containing the prefix, so bundle_ab_ponddatainfo bundles are counted too,
  /// unlike in GetAssetBundlePondIDList.
  /// </summary>
  public int GetAssetBundlePondDataCount()
  {
    int count = 0;
    var assetBundleNames = GetBundleName();
    for (int i = 0; i < assetBundleNames.Length; i++)
    {
      if (!assetBundleNames[i].Contains("bundle_ab_ponddata")) continue;
      count++;
    }
    return count;
  }

  /// <summary>
  /// The second check skips info bundles. The remaining names must be the prefix plus a number, for
  /// example "bundle_ab_ponddata12" gives 12; any other name makes int.Parse throw.
  /// </summary>
  public List<int> GetAssetBundlePondIDList()
  {
    List<int> list = new List<int>();
    var assetBundleNames = GetBundleName();
    for (int i = 0; i < assetBundleNames.Length; i++)
    {
      if (!assetBundleNames[i].Contains("bundle_ab_ponddata")) continue;
      if (assetBundleNames[i].Contains("bundle_ab_ponddatainfo")) continue;
      list.Add(int.Parse(assetBundleNames[i].Replace("bundle_ab_ponddata", string.Empty)));
    }
    return list;
  }

  public bool IsAssetBundlePondData(string _id)
  {
    // The whole name must match, so id "1" does not match "bundle_ab_ponddata12".
    return GetBundleName().Contains("bundle_ab_ponddata" + _id);
  }

  /// <summary>
  /// Reads the cached local numbers, which loads them from Resources on first use.
  /// </summary>
  public bool IsLocalPondData(int _id)
  {
    var idList = PondCore.Instance.GetPondDataNumber();
    for (int i = 0; i < idList.Count; i++)
    {
      if (idList[i] == _id) return true;
    }
    return false;
  }

  /// <summary>
  /// The asset inside the bundle is named "PondData" plus the same ID, as in Resources.
  /// </summary>
  public PondData GetAssetBundlePondData(string _id)
  {
    PondData pondData = AssetBundleManager.GetAsset<PondData>("bundle_ab_ponddata" + _id, "PondData" + _id);
    return pondData;
  }

  public PondDataInfo GetAssetBundlePondDataInfo(string _id)
  {
    PondDataInfo pondDataInfo = AssetBundleManager.GetAsset<PondDataInfo>("bundle_ab_ponddatainfo" + _id, "PondDataInfo" + _id);
    return pondDataInfo;
  }

  /// <summary>
  /// Clears m_PondDataInfo first, so a miss leaves it null rather than holding the previous pond's
  /// info. It searches Resources first and then bundles, both for the exact name "PondDataInfo"
  /// plus the ID, and Resources.LoadAll loads every info asset on each call.
  /// </summary>
  public bool IsPondDataInfo(string _id)
  {
    m_PondDataInfo = null;
    UnityEngine.Object[] all = Resources.LoadAll("PondDataInfo", typeof(PondDataInfo));
    foreach (PondDataInfo pdi in all)
    {
      if (pdi.name == "PondDataInfo" + _id)
      {
        m_PondDataInfo = Resources.Load("PondDataInfo/PondDataInfo" + _id, typeof(PondDataInfo)) as PondDataInfo;
        Debug.Log("Resourcesの中から発見しました");
        return true;
      }
    }
    var assetBundleNames = GetBundleName();
    for (int i = 0; i < assetBundleNames.Length; i++)
    {
      if (assetBundleNames[i] == "bundle_ab_ponddatainfo" + _id)
      {
        m_PondDataInfo = GetAssetBundlePondDataInfo(_id);
        Debug.Log("AssetBundleの中から発見しました");
        return true;
      }
    }
    return false;
  }
}
