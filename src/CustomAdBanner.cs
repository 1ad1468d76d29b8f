/*
 * Shows a banner ad image that can be paged and opened as a link. Update polls TVAdCore until its
 * banners are loaded, then shows the first one once. NextAdBanner and PrevAdBanner move the index
 * within the list's bounds, and LinkURL opens the URL at the same index.
 */
using UnityEngine;
using UnityEngine.UI;

public class CustomAdBanner : MonoBehaviour
{
    [SerializeField] private Image m_Banner; //広告表示用のImageUI
    /// <summary>
    /// Latches true after the first display, so polling stops.
    /// </summary>
    private bool m_IsLoadBanner;             //バナー画像を読み込んだか確認する
    private int m_BannerNumber;              //バナーの番号
    private Button m_Button;                 //ボタン

    // Use this for initialization
    void Start()
    {
        //Button型のコンポーネントを取得
        m_Button = GetComponent<Button>();
    }

    // Update is called once per frame
    void Update()
    {
        //広告の確認
        CheckAdBanner();
    }

    //広告の確認
    void CheckAdBanner()
    {
        if (m_IsLoadBanner == true)
        {
            return;
        }

        // Waits until TVAdCore flags that its banners are loaded.
        if (TVAdCore.Instance.m_IsLoadedBanner == false)
        {
            return;
        }
        //番号を初期化
        m_BannerNumber = 0;
        // Starts at the first banner.
        m_IsLoadBanner = true;

        //最初のバナー番の画像を設定
        UpdateBanner();
    }

    //バナー画像をセットする
    private void UpdateBanner()
    {
        //TV広告コア取得
        m_Banner.sprite = TVAdCore.Instance.m_AdBanner[m_BannerNumber];


        //URLがNoneかどうか
        if (TVAdCore.Instance.m_AdURLs[m_BannerNumber] == "None")
        {
            //リンク切り
            m_Button.interactable = false;
        }
        else
        {
            //リンク開設
            m_Button.interactable = true;
        }
    }

    //次の広告
    public void NextAdBanner()
    {
        if(m_IsLoadBanner == false)
        {
            return;
        }

        // Stops at the last index: with 3 banners, index 2 does not advance.
        if (TVAdCore.Instance.m_AdBanner.Count - 1 <= m_BannerNumber)
        {
            return;
        }

        m_BannerNumber++;

        //次のバナー番の画像を設定
        UpdateBanner();
    }

    //前の広告
    public void PrevAdBanner()
    {
        if(m_IsLoadBanner == false)
        {
            return;
        }

        // Stops at index 0.
        if (0 >= m_BannerNumber)
        {
            return;
        }

        m_BannerNumber--;

        //前のバナー番の画像を設定
        UpdateBanner();
    }

    //広告先のリンク開設
    public void LinkURL() 
    {
        if(m_IsLoadBanner == false)
        {
            return;
        }

        // m_AdURLs must use the same indexes as m_AdBanner. A URL of exactly "None" disables the
        // button in UpdateBanner.
        Application.OpenURL(TVAdCore.Instance.m_AdURLs[m_BannerNumber]);
    }
}
