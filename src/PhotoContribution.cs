/*
 * Panel that shows the pending screenshot, with its pond name and capture time from DiaryCore, and
 * saves it to the pond's first free diary slot. When every slot is full, it opens
 * PhotoSelectChange, where the player can overwrite a slot or add one for diamonds.
 */
using SocialConnector;
using UnityEngine;
using UnityEngine.UI;

public class PhotoContribution : MonoBehaviour
{
    [SerializeField] private RawImage m_SetImage;
    [SerializeField] private Text m_PondName;
    [SerializeField] private Text m_PhotoDate;
    [SerializeField] private UtilWindowAnim m_UWA;
    [SerializeField] private PhotoSelectChange m_PhotoSelectChange;

    void OnEnable()
    {
        //v テクスチャの情報を登録する
        m_PondName.text = DiaryCore.Instance.m_SetImagePondName; //設置している 池の名前
        // These fields are filled on each enable, so they follow whatever DiaryCore holds when the
        // panel is shown.
        m_PhotoDate.text = DiaryCore.Instance.m_SetDateTime.ToString(); //設置している 撮影年月日

        //v 写真を登録
        Initialize();
    }

    private void Initialize()
    {
        Texture t_thumbnail = DiaryCore.Instance.GetScreenShotThumbnail();

        m_SetImage.texture = t_thumbnail;
        m_SetImage.SetNativeSize();
        RectTransform t_rect = m_SetImage.GetComponent<RectTransform>();

        // Height is fixed at 400 and width follows the aspect ratio. A 1080x1920 capture gives
        // 0.5625 and a size of 225x400.
        float AspectRatio = (t_thumbnail.width * 1.0f) / t_thumbnail.height;
        float changeRatio = 400f;
        t_rect.sizeDelta = new Vector2(changeRatio * AspectRatio, changeRatio);
    }

    /// <summary>
    /// 追加ぺージ購入オブジェクト起動処理
    /// </summary>
    private void OpenWindow()
    {
        m_UWA.OpenWindow();
        m_PhotoSelectChange.Open();
    }

    /// <summary>
    /// データ保存するメソッド
    /// </summary>
    public void SaveData()
    {
        //v テクスチャの情報を保存として登録する
        //v 今まで登録した番号の次に登録する

        //v 保存場所をを見つけられたら
        if (DiaryCore.Instance.GetNotUseNumber(m_PondName.text) == 0)
        {
            // GetNotUseNumber returned 0 here, meaning every slot up to the holder limit already
            // has a PNG.
            UiCore.Instance.SystemWindow("これ以上写真を保存できません", OpenWindow);
            return;
        }

        // Looks up the free slot again for the save. The stored comment is the pond name, then " /
        // ", then the prefecture name.
        DiaryCore.Instance.SaveDiary(DiaryCore.Instance.m_SetImagePondName,
                                    m_PondName.text + " / " + PondCore.Instance.m_PickPondData.GetPrefectureName(),
                                    DiaryCore.Instance.GetNotUseNumber(m_PondName.text));
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 下部ウィンドウを閉じる
    /// </summary>
    public void CLoseWindow()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// データ削除
    /// </summary>
    public void DeleateData()
    {
        // Deletes slot m_SetImageNumber, which IsSaveImagePath sets to 1.
        DiaryCore.Instance.DeleateDiary(DiaryCore.Instance.m_SetImagePondName, DiaryCore.Instance.m_SetImageNumber);

        gameObject.SetActive(false);
    }

    public void ShareButton()
    {
        string t_savePath = DiaryCore.Instance.m_SetImagePath;
        t_savePath = Application.persistentDataPath + "/" + t_savePath;
    }
}
