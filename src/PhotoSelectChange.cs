/*
 * Lets the player pick one of a pond's existing diary slots to overwrite with the pending
 * screenshot, or pay diamonds for an extra slot. m_SelectPictureNumber moves between 1 and
 * PlayerCore's holder limit for PondCore.m_SetPondName, and each move reloads that slot through
 * DiaryCore. Either way of saving closes this window and the PhotoContribution panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class PhotoSelectChange : MonoBehaviour
{
    [SerializeField] private RawImage m_SetImage;
    [SerializeField] private Text m_PondComment;
    [SerializeField] private Text m_PhotoDate;
    [SerializeField] private Text m_SelectPageNumber;
    [SerializeField] private GameObject m_Next;
    [SerializeField] private GameObject m_Prev;
    [SerializeField] private UtilWindowAnim m_UWA;
    [SerializeField] private PhotoContribution m_PhotoContribution;
    /// <summary>
    /// One-based slot on display. Open resets it to 1.
    /// </summary>
    private int m_SelectPictureNumber = 1;

    public void Open()
    {
        m_SelectPictureNumber = 1;
        Initialize();
        UpdateInfo();
    }

    private void UpdateInfo()
    {
        // Shows a counter such as "1/3". Prev is hidden on slot 1 and Next on the last slot.
        m_SelectPageNumber.text = (m_SelectPictureNumber + "/" + PlayerCore.Instance.GetPictureMaxHolder(PondCore.Instance.m_SetPondName));
        if (m_SelectPictureNumber > 1)
        {
            m_Prev.SetActive(true);
        }
        else
        {
            m_Prev.SetActive(false);
        }

        if (m_SelectPictureNumber < PlayerCore.Instance.GetPictureMaxHolder(PondCore.Instance.m_SetPondName))
        {
            m_Next.SetActive(true);
        }
        else
        {
            m_Next.SetActive(false);
        }
    }

    private void Initialize()
    {
        // The slot's PNG must exist, because GetDiaryPage opens the file without checking.
        DiaryPage t_page = DiaryCore.Instance.GetDiaryPage(PondCore.Instance.m_SetPondName, m_SelectPictureNumber);

        m_SetImage.texture = t_page.m_Texture;

        m_SetImage.SetNativeSize();
        RectTransform t_rect = m_SetImage.GetComponent<RectTransform>();

        float AspectRatio = (t_page.m_Texture.width * 1.0f) / t_page.m_Texture.height;
        float changeRatio = 400f;
        t_rect.sizeDelta = new Vector2(changeRatio * AspectRatio, changeRatio);

        m_PondComment.text = t_page.m_Comment;
        m_PhotoDate.text = t_page.m_CaptureDate.ToString();

        UpdateInfo();
    }

    public void NextPicture()
    {
        // Stops at the holder limit. The view is reloaded even when the number does not change.
        if (m_SelectPictureNumber < PlayerCore.Instance.GetPictureMaxHolder(PondCore.Instance.m_SetPondName))
        {
            m_SelectPictureNumber++;
        }
        Initialize();
    }

    public void PrevPicture()
    {
        if (m_SelectPictureNumber > 1)
        {
            m_SelectPictureNumber--;
        }
        Initialize();
    }

    public void AddPagePopUp()
    {
        //ダイヤ不足で追加出来ない場合は
        
        if (PlayerCore.Instance.GetDiamond() < 10)
        {
            UiCore.Instance.SystemWindow("ダイヤが足りません\n新たにダイヤを購入しますか？", PlayerCore.Instance.OpenStore);
            return;
        }
        // Ten diamonds is the price checked above. AddPage is passed to the system window as its
        // callback.
        UiCore.Instance.SystemWindow("ダイヤ10を消費して\n新たにページを追加しますか？", AddPage);
    }

    private void AddPage()
    {
        // The holder limit is raised before GetNotUseNumber runs below. The new highest slot is
        // then free and receives the screenshot.
        PlayerCore.Instance.AddPictureHolder(PondCore.Instance.m_SetPondName);
        PlayerCore.Instance.ReduceDiamond(-10);
        SoundManager.Instance.PlaySe("30General_Kettei");
        DiaryCore.Instance.SaveDiary(DiaryCore.Instance.m_SetImagePondName,
                                    PondCore.Instance.m_SetPondName + " / " + PondCore.Instance.m_PickPondData.GetPrefectureName(),
                                    DiaryCore.Instance.GetNotUseNumber(PondCore.Instance.m_SetPondName));

        m_UWA.CloseWindow();
        m_PhotoContribution.CLoseWindow();
    }

    public void SaveData()
    {
        // Overwrites the selected slot, since SaveDiary writes its file and values without
        // checking.
        DiaryCore.Instance.SaveDiary(DiaryCore.Instance.m_SetImagePondName,
                                    PondCore.Instance.m_SetPondName + " / " + PondCore.Instance.m_PickPondData.GetPrefectureName(),
                                    m_SelectPictureNumber);
        gameObject.SetActive(false);
        m_UWA.CloseWindow();
        m_PhotoContribution.CLoseWindow();
    }
}
