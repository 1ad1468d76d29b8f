using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using NCMB;

public class UpdateInfoCore : SingletonMonoBehaviour<UpdateInfoCore> {

  [System.Serializable]
  public class UpdateInfo {
    public string DeviceType;
    public float Version;
    public string StoreLink;

    public UpdateInfo(string _device, string _version, string _link) {
      DeviceType = _device;
      Version = float.Parse(_version, System.Globalization.CultureInfo.InvariantCulture);
      StoreLink = _link;
    }
  }

  public List<UpdateInfo> m_UpdateInfos = new List<UpdateInfo>();

  public bool m_MustUpdate;

  /// <summary>
  /// 初期化
  /// </summary>
  protected override void Init() {
  }

  private void Start() {
    AppsFlyerInitialize();
    FetchUpdateInfo();
  }

  private void AppsFlyerInitialize() {
    AppsFlyer.setAppsFlyerKey("YOUR_APPSFLYER_DEV_KEY");
    AppsFlyer.setAppID("YOUR_APP_ID");
    AppsFlyer.init("YOUR_APPSFLYER_DEV_KEY", "AppsFlyerTrackerCallbacks");
  }

  /// <summary>
  /// ネットワークから更新情報を取得する
  /// </summary>
  private void FetchUpdateInfo() {

    //NCMBデータストアから更新情報を取得する
    NCMBQuery<NCMBObject> query = new NCMBQuery<NCMBObject>("UPDATEINFO");
    query.FindAsync((List<NCMBObject> objList, NCMBException e) => {
      if (e != null) {
        //取得失敗
        Debug.Log("取得失敗");
        SingletonMonoBehaviour<UiCore>.Instance.SystemWindow("データが取得できませんでした。\nタイトルへ戻ります", SingletonMonoBehaviour<SceneCore>.Instance.BackTitle);
      } else {
        //取得成功
        Debug.Log("取得成功");
        for (int i = 0; i < objList.Count; i++) {
          m_UpdateInfos.Add(new UpdateInfo(
          System.Convert.ToString(objList[i]["01_DEVICETYPE"]),
          System.Convert.ToString(objList[i]["02_BUILDNUMBER"]),
          System.Convert.ToString(objList[i]["03_STORELINK"])));
        }
        CheckData();
        //メッセージ情報の取得にここから
        SingletonMonoBehaviour<UserMessageCore>.Instance.FetchMessageInfo();
      }
    });
  }

  private void CheckData() {
    Debug.Log("CHECK DATA");
    string platform = string.Empty;
    //iOS（App Store）だった場合
#if UNITY_IOS
    platform = "Ios";
#endif

    //Android（Google Play）だった場合
#if UNITY_ANDROID
    platform = "Android";
#endif

    for (int i = 0; i < m_UpdateInfos.Count; i++) {
      if (platform == m_UpdateInfos[i].DeviceType) {
        CheckVersion(m_UpdateInfos[i].Version, m_UpdateInfos[i].StoreLink);
      }
    }
  }

  private void CheckVersion(float _latestversion, string _link) {
    Debug.Log("CHECK VERSION");
    //アプリの現在のバージョン(同梱されているバージョンを仮定)
    float appversion = float.Parse(Application.version, System.Globalization.CultureInfo.InvariantCulture);

    //バージョンアップの有無
    float ver = _latestversion;
    if (appversion < ver) {
      //ダウンロードリンク
      OpenStore(_link);
    }
  }

  private void OpenStore(string _storeLink) {
    if (_storeLink != string.Empty) {
      Debug.Log("OpenStore");
      m_MustUpdate = true;
      SingletonMonoBehaviour<UiCore>.Instance.SystemWindow("新しいバージョンがリリースされました。\nバージョンアップをおこなってください", UniStoreOpener.OpenStore);
    } else {
      Debug.Log("NotOpenStore");
      m_MustUpdate = false;
      SingletonMonoBehaviour<UiCore>.Instance.SystemWindow("新しいバージョンがリリースされました。\nバージョンアップをおこなってください");
    }
  }

  public void MustUpdate() {
    SingletonMonoBehaviour<UiCore>.Instance.SystemWindow("新しいバージョンがリリースされました。\nバージョンアップをおこなってください", UniStoreOpener.OpenStore);
  }
}
