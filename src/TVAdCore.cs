/*
 * Loads advertisement banners from the NCMB data store when Start runs. A query on the
 * ADVERTISEMENT class, sorted by Number, collects file names and URLs, and a coroutine then
 * downloads each file in turn and converts it to a Sprite. Downloads run one at a time, with
 * m_IsLoading passing control between the coroutine and each fetch callback, so m_AdBanner fills
 * in query order. m_IsLoadedBanner becomes true once the loop has passed every row. Any query or
 * download error opens a system window whose action returns to the title.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using NCMB;
public class TVAdCore : SingletonMonoBehaviour<TVAdCore> {

  public List<Sprite> m_AdBanner { get; private set; }
  public List<string> m_AdURLs { get; private set; }
  public bool m_IsLoadedBanner { get; private set; }

  private int m_LoadCount;
  private bool m_IsLoading;
  private List<string> m_AdFileNames = new List<string>();

  /// <summary>
  /// 初期化
  /// </summary>
  protected override void Init() {

  }

  private void Start() {
    FetchBanner();
  }

  //================================================================
  #region ここからアドバナーのロード処理

  private void FetchBanner() {

    // Recreated on every fetch, while m_AdFileNames is only ever appended to.
    m_AdURLs = new List<string>();

    //NCMBデータストアから広告データを取得する
    NCMBQuery<NCMBObject> query = new NCMBQuery<NCMBObject>("ADVERTISEMENT");
    //並び替えて取得
    query.OrderByAscending("Number");
    //広告データの検索を行う
    query.FindAsync((List<NCMBObject> objList, NCMBException e) => {
      // A failed query adds nothing and starts no downloads, so m_IsLoadedBanner stays false.
      if (e != null) {
        Debug.Log("取得失敗");
        SingletonMonoBehaviour<UiCore>.Instance.SystemWindow("データが取得できませんでした。\nタイトルへ戻ります", SingletonMonoBehaviour<SceneCore>.Instance.BackTitle);
      } else {
        Debug.Log("取得成功");
        for (int i = 0; i < objList.Count; i++) {
          m_AdFileNames.Add(System.Convert.ToString(objList[i]["FileName"]));
          m_AdURLs.Add(System.Convert.ToString(objList[i]["URL"]));
        }
        m_LoadCount = objList.Count;
        StartCoroutine(AllFetchBannerData());
      }
    });
  }

  /// <summary>
  /// Replaces the sprite list, then waits on m_IsLoading after each FetchBannerData call so the
  /// next download starts only after the previous callback has run.
  /// </summary>
  private IEnumerator AllFetchBannerData() {
    m_AdBanner = new List<Sprite>();

    for (int i = 0; i < m_LoadCount; i++) {
      FetchBannerData(i);
      while (m_IsLoading) {
        yield return null;
      }
    }
    m_IsLoadedBanner = true;
  }

  public void FetchBannerData(int _number) {
    m_IsLoading = true;
    string file_name = m_AdFileNames[_number];
    //ファイル名を指定して、NCBの空のNCMBFileインスタンスを作る
    NCMBFile file = new NCMBFile(file_name);

    //ファイルストア上のファイルにあるファイルにアクセスする
    //ダウンロード出来たらデータベースに反映
    file.FetchAsync((byte[] fileData, NCMBException error) => {
      if (error != null) {
        Debug.Log(_number + "番データなし");
        // The flag is cleared on failure too, so the coroutine moves on. No sprite is added, so
        // m_AdBanner lines up index by index with m_AdURLs only when every download succeeds.
        m_IsLoading = false;
        SingletonMonoBehaviour<UiCore>.Instance.SystemWindow("データが取得できませんでした。\nタイトルへ戻ります", SingletonMonoBehaviour<SceneCore>.Instance.BackTitle);
      } else {
        Debug.Log(_number + "番データあり");
        Sprite sp = CreateSpriteFromBytes(fileData);
        m_AdBanner.Add(sp);
        m_IsLoading = false;

      }
    });
  }

  //バイナリデータからスプライト作成
  //参考→https://teratail.com/questions/76091
  public static Sprite CreateSpriteFromBytes(byte[] bytes) {
    // Reads four bytes from offset 16 as a big-endian width and the next four as the height, so
    // the array must hold at least 24 bytes. Example: bytes 0,0,2,0 give ((0*256+0)*256+2)*256+0 =
    // 512.
    int pos = 16;
    int width = 0;
    for (int i = 0; i < 4; i++)
      width = width * 256 + bytes[pos++];
    int height = 0;
    for (int i = 0; i < 4; i++)
      height = height * 256 + bytes[pos++];

    Texture2D texture = new Texture2D(width, height);
    // LoadImage resizes the texture to the decoded image, so the Sprite rect takes texture.width
    // and texture.height after loading; the zero pivot puts the sprite's origin at its bottom-left
    // corner.
    texture.LoadImage(bytes);
    return Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);
  }
  #endregion
  //================================================================

}
