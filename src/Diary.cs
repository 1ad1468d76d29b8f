/*
 * Shows the diary photos saved for unlocked ponds, six to a page, and lets the player open one
 * enlarged, step through its slots, delete it or share it. The page index m_PageNumberCount and a
 * slot index 0 to 5 together pick an entry of PondCore's unlocked pond list. AllLoadImage fills
 * the six thumbnails, and PickUpCanvas, NextPicture and PrevPicture fill the pick-up view, all
 * through DiaryCore. DestroyPhoto destroys a loaded photo texture before its RawImage gets a new
 * one, while m_DefaultImage marks a missing photo and is never destroyed. Awake loads the first
 * page, and Start then writes the page counter.
 */
using SocialConnector;
using UnityEngine;
using UnityEngine.UI;

public class Diary : MonoBehaviour
{
    [SerializeField] private Texture m_DefaultImage;
    [SerializeField] private Text m_PageNumber;

    /// <summary>
    /// Six parallel arrays with one entry per thumbnail slot. AllLoadImage indexes all of them with
    /// the same slot number 0 to 5, so each array must hold at least six elements.
    /// </summary>
    [SerializeField] private GameObject[] m_AlbumObjects = new GameObject[6];
    [SerializeField] private RawImage[] m_SetImages = new RawImage[6];
    [SerializeField] private Text[] m_Comment = new Text[6];
    [SerializeField] private Text[] m_DateTime = new Text[6];

    [SerializeField] private GameObject m_PickUpObject;
    [SerializeField] private RawImage m_PickUpImage;
    [SerializeField] private Text m_PickComment;
    [SerializeField] private Text m_PickDateTime;
    [SerializeField] private Text m_PickPage;

    /// <summary>
    /// Zero-based album page. Page p shows unlocked ponds p*6 through p*6+5.
    /// </summary>
    private int m_PageNumberCount;
    private string m_PickUpPictureName;
    /// <summary>
    /// Index into PondCore's unlocked pond list of the pond in the pick-up view. It is kept so the
    /// browse and share buttons can look up the pond's name again.
    /// </summary>
    private int m_PickPondNumber;
    /// <summary>
    /// One-based photo slot shown in the pick-up view. It stays between 1 and the pond's holder
    /// limit from PlayerCore.
    /// </summary>
    private int m_PickUpPictureCount;
    [SerializeField] private GameObject m_NextButton;
    [SerializeField] private GameObject m_PrevButton;

    void Awake()
    {
        m_PageNumberCount = 0;
        Initialize();
    }

    // Use this for initialization
    void Start()
    {
        UpdatePage();
    }

    private void Initialize()
    {
        AllLoadImage();
    }

    public void DestroyPopUp()
    {
        // DestroyDiary is passed to the system window as its callback rather than being called
        // here.
        UiCore.Instance.SystemWindow("本当にこの写真を削除しますか？", DestroyDiary);
    }

    public void DestroyDiary()
    {
        // Removes the image, comment and date of the slot open in the pick-up view. The view is
        // then closed and the page reloaded so the thumbnail reflects the deletion.
        DiaryCore.Instance.DeleateDiary(m_PickUpPictureName, m_PickUpPictureCount);
        SoundManager.Instance.PlaySe("47Album_Deleate");

        ClosePickUp();

        AllLoadImage();
    }

    public void PickUpCanvas(int _PickNumber)
    {
        // Global index of the clicked entry. On the third page (index 2), slot 4 gives 2*6+4 = 16.
        int t_allPictureNumber = (m_PageNumberCount * 6) + _PickNumber;
        m_PickPondNumber = t_allPictureNumber;

        string t_pondName = PondCore.Instance.m_UnlockedPondNames[t_allPictureNumber];
        m_PickUpPictureName = t_pondName;
        m_PickUpPictureCount = 1;
        // Frees the previous pick-up photo before anything new is assigned to the image.
        DestroyPhoto(m_PickUpImage);

        bool flag = false;
        int t_canPictureNumber = 1;
        // Searches slots from 1 upward and stops at the first complete diary entry. While slots
        // are incomplete, the pick-up fields show the default image and the no-photo text.
        for (int i = 1; i < (PlayerCore.Instance.GetPictureMaxHolder(t_pondName) + 1); i = i + 1)
        {
            if (!DiaryCore.Instance.CheckDiary(t_pondName, i))
            {
                m_PickUpImage.texture = m_DefaultImage;
                m_PickComment.text = t_pondName + "\n写真がありません";
                m_PickDateTime.text = ("NoData");
            }
            else
            {
                flag = true;
                t_canPictureNumber = i;
                break;
            }
        }

        // With no complete entry, the method returns before it activates the pick-up view or plays
        // a sound.
        if(!flag)
        {
            return;
        }

        m_PickUpPictureCount = t_canPictureNumber;
        SoundManager.Instance.PlaySe("45Album_Pickup");
        m_PickUpObject.SetActive(true);

        DiaryPage n_pagedata = DiaryCore.Instance.GetDiaryPage(t_pondName, m_PickUpPictureCount);
        // GetDiaryPage also builds a readable Texture2D copy of the photo. Only m_Texture is
        // displayed here, so the copy is destroyed at once.
        Destroy(n_pagedata.m_Texture2D);
        m_PickUpImage.texture = n_pagedata.m_Texture;
        m_PickUpImage.SetNativeSize();
        RectTransform t_rect = m_PickUpImage.GetComponent<RectTransform>();

        // After SetNativeSize, the height is fixed at 260 and the width follows the photo's aspect
        // ratio. A 1920x1080 photo gives a ratio of about 1.778 and a size of about 462.2x260.
        float AspectRatio = (n_pagedata.m_Texture.width * 1.0f) / n_pagedata.m_Texture.height;
        float changeRatio = 260f;
        t_rect.sizeDelta = new Vector2(changeRatio * AspectRatio, changeRatio);

        m_PickComment.text = n_pagedata.m_Comment;
        m_PickDateTime.text = n_pagedata.m_CaptureDate.ToString();

        // Sets the slot counter and the previous and next buttons for the slot just chosen.
        UpdatePickUpInfo();
    }

    /// <summary>
    /// Reloads the pick-up view for the current m_PickPondNumber and m_PickUpPictureCount. Unlike
    /// PickUpCanvas, it shows the default image and text for an incomplete slot instead of skipping
    /// it.
    /// </summary>
    private void PickUpInitialize()
    {
        string t_pondName = PondCore.Instance.m_UnlockedPondNames[m_PickPondNumber];
        m_PickUpPictureName = t_pondName;
        SoundManager.Instance.PlaySe("44Album_Flip");

        m_PickUpObject.SetActive(true);
        DestroyPhoto(m_PickUpImage);
        if (!DiaryCore.Instance.CheckDiary(t_pondName, m_PickUpPictureCount))
        {
            m_PickUpImage.texture = m_DefaultImage;
            m_PickComment.text = t_pondName + "\n写真がありません";
            m_PickDateTime.text = ("NoData");
        }
        else
        {
            DiaryPage n_page = DiaryCore.Instance.GetDiaryPage(t_pondName, m_PickUpPictureCount);
            Destroy(n_page.m_Texture2D);
            m_PickUpImage.texture = n_page.m_Texture;
            m_PickUpImage.SetNativeSize();
            RectTransform t_rect = m_PickUpImage.GetComponent<RectTransform>();

            float AspectRatio = (n_page.m_Texture.width * 1.0f) / n_page.m_Texture.height;
            float changeRatio = 260f;
            t_rect.sizeDelta = new Vector2(changeRatio * AspectRatio, changeRatio);

            m_PickComment.text = n_page.m_Comment;
            m_PickDateTime.text = n_page.m_CaptureDate.ToString();
        }
    }

    public void ClosePickUp()
    {
        m_PickUpObject.SetActive(false);
    }

    private void AllResetImage()
    {
        // Frees every thumbnail photo and puts the default image back. A slot whose pond has no
        // photo therefore never keeps the previous page's texture.
        for (int i = 0; i < m_SetImages.Length; i++)
        {
            DestroyPhoto(m_SetImages[i]);
            m_SetImages[i].texture = m_DefaultImage;
        }
    }

    /// <summary>
    /// Destroys the loaded photo an image shows before it is replaced; the default image stays.
    /// </summary>
    private void DestroyPhoto(RawImage _image)
    {
        if (_image.texture != m_DefaultImage)
        {
            Destroy(_image.texture);
        }
    }

    public void NextAlbumImage()
    {
        // The last page index is GetMaxPage()-1. With no unlocked ponds, GetMaxPage is 0 and this
        // guard also returns.
        if(m_PageNumberCount >= GetMaxPage() - 1)
        {
            return;
        }

        SoundManager.Instance.PlaySe("44Album_Flip");

        m_PageNumberCount++;
        AllLoadImage();
        UpdatePage();
    }

    public void PreviousAlbumImage()
    {
        if(m_PageNumberCount <= 0)
        {
            return;
        }

        SoundManager.Instance.PlaySe("44Album_Flip");

        m_PageNumberCount--;
        AllLoadImage();
        UpdatePage();
    }

    private int GetMaxPage()
    {
        // Integer division that rounds up. 13 unlocked ponds give (13+5)/6 = 3 pages, 12 give 17/6
        // = 2, and 0 give 0.
        return (PondCore.Instance.m_UnlockedPondNames.Count + 5) / 6;
    }

    private void UpdatePage()
    {
        // Shows a one-based page number, so the first of three pages reads "1/3".
        m_PageNumber.text = (m_PageNumberCount + 1) + "/" + GetMaxPage();
    }

    public void AllLoadImage()
    {
        AllResetImage();
        string t_setTextureName = string.Empty;
        int t_pictureCount = m_PageNumberCount;
        for (int i = 0; i < 6; i++)
        {
            t_pictureCount = m_PageNumberCount * 6 + i;
            // This index lies past the last unlocked pond. On the second page with 8 ponds,
            // indices 8 to 11 fall here, so slots 2 to 5 are hidden.
            if (t_pictureCount > PondCore.Instance.m_UnlockedPondNames.Count - 1)
            {
                m_AlbumObjects[i].SetActive(false);
                Debug.Log(t_pictureCount + "番はまだ解放してません");
            }
            else
            {
                Debug.Log(t_pictureCount + "番表示します");
                m_AlbumObjects[i].SetActive(true);
                t_setTextureName = PondCore.Instance.m_UnlockedPondNames[t_pictureCount];

                bool flag = false;
                int t_pictureNumber = 1;
                // Checks every photo slot of the pond without breaking, so t_pictureNumber ends at
                // the highest-numbered complete entry. A pond with entries in slots 1 and 3 shows
                // slot 3.
                for (int n = 1; n < (PlayerCore.Instance.GetPictureMaxHolder(t_setTextureName) + 1); n = n + 1)
                {
                    if (!DiaryCore.Instance.CheckDiary(t_setTextureName, n))
                    {
                        m_SetImages[i].texture = m_DefaultImage;
                        m_Comment[i].text = t_setTextureName + "\n写真がありません";
                        m_DateTime[i].text = ("NoData");
                    }
                    else
                    {
                        flag = true;
                        t_pictureNumber = n;
                    }
                }

                // With no complete entry, the thumbnail keeps the default image and the no-photo
                // text set inside the loop.
                if(!flag)
                {
                    continue;
                }

                DiaryPage t_pagedata = DiaryCore.Instance.GetDiaryPage(t_setTextureName, t_pictureNumber);
                Destroy(t_pagedata.m_Texture2D);
                m_SetImages[i].texture = t_pagedata.m_Texture;
                m_SetImages[i].SetNativeSize();
                RectTransform t_rect = m_SetImages[i].GetComponent<RectTransform>();

                // SetNativeSize has made sizeDelta the photo's pixel size. The width is fixed at
                // 120 and the height is scaled to match, so 1920x1080 becomes 120x67.5.
                float AspectRatio = t_rect.sizeDelta.y / t_rect.sizeDelta.x;
                float changeRatio = 120f;
                t_rect.sizeDelta = new Vector2(changeRatio, changeRatio * AspectRatio);

                m_Comment[i].text = t_pagedata.m_Comment;
                m_DateTime[i].text = t_pagedata.m_CaptureDate.ToString();
            }
        }
    }

    public void NextPicture()
    {
        // Stops at the holder limit instead of wrapping around, but still reloads the view.
        if(m_PickUpPictureCount < PlayerCore.Instance.GetPictureMaxHolder(PondCore.Instance.m_UnlockedPondNames[m_PickPondNumber]))
        {
            m_PickUpPictureCount++;
        }
        PickUpInitialize();
        UpdatePickUpInfo();
    }

    public void PrevPicture()
    {
        // Never goes below slot 1, but the view is reloaded either way.
        if(m_PickUpPictureCount > 1)
        {
            m_PickUpPictureCount--;
        }
        PickUpInitialize();
        UpdatePickUpInfo();
    }

    private void UpdatePickUpInfo()
    {
        // Shows a counter such as "2/3". The previous button is hidden on slot 1 and the next
        // button on the last slot.
        m_PickPage.text = (m_PickUpPictureCount + "/" + PlayerCore.Instance.GetPictureMaxHolder(PondCore.Instance.m_UnlockedPondNames[m_PickPondNumber]));
        if(m_PickUpPictureCount > 1)
        {
            m_PrevButton.SetActive(true);
        }
        else
        {
            m_PrevButton.SetActive(false);
        }

        if(m_PickUpPictureCount < PlayerCore.Instance.GetPictureMaxHolder(PondCore.Instance.m_UnlockedPondNames[m_PickPondNumber]))
        {
            m_NextButton.SetActive(true);
        }
        else
        {
            m_NextButton.SetActive(false);
        }
    }

    public void SNSButton()
    {
        // Rebuilds the file name DiaryCore uses for this pond and slot: pond name + "ScreenShot" +
        // slot + ".png", under persistentDataPath. That path is passed to the share call together
        // with a text naming the pond.
        string t_imageName = PondCore.Instance.m_UnlockedPondNames[m_PickPondNumber] + "ScreenShot" + m_PickUpPictureCount + ".png";
        string t_savePath = Application.persistentDataPath + "/" + t_imageName;

        string t_SNSText = "『緊急SOS！池の水ぜんぶ抜く大作戦 ~ THE GAME ~』" + m_PickUpPictureName + "の写真はこれ！";
        SocialConnector.SocialConnector.Share(t_SNSText, string.Empty, t_savePath);
    }
}
