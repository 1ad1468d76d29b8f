/*
 * Drives the setup screens before a round. A base panel is where a capture item and an optional
 * boost item are chosen. A view panel offers 15 extra seconds: free the first time, then after a
 * finished rewarded ad, or for 1000 points. PondFrickStart hides the base and hands FrickGameStart
 * to ReadyEffect; that method applies the boost item, charges any point price, sets the capture
 * type and power, starts FrickManager and clears the selection. The m_IsViewPlay and m_IsBasePlay
 * flags stop a panel from being opened while it is already shown.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.Advertisements;

public class FrickWindow:MonoBehaviour
{
    public static FrickWindow main;

    //リスト保存用の変数
    public ItemContent m_ScrollContents;

    //ベースを保存しておく
    public FrickBase m_FrickBase;

    //再生する
    public bool m_IsViewPlay=false;
    public bool m_IsBasePlay = false;

    /// <summary>
    /// Capture item key. Empty means none is chosen and blocks PondFrickStart; "EXTRAITEM" takes
    /// its power from SetCaptureItem instead of from ItemCore.
    /// </summary>
    public string m_FrickItem = string.Empty;
    public string m_BoostItem = string.Empty;

    public Animator m_ItemViewAnim;
    public Animator m_ItemBaseAnim;
    [SerializeField] Animator m_SecondBaseAnim;

    //ブーストタイプを入れておく
    public CaptureItem.CaptureType m_CaptureType;

    //ブーストタイムを入れておく
    public int m_ExtraTime = 0;

    public ItemBoost m_ItemBoostManager;

    public Canvas m_ItemWindowCanvas;

    [SerializeField] Button m_ComfirmButton;

    /// <summary>
    /// Points are deducted in FrickGameStart, not at purchase, so a bought boost is paid for when
    /// the round starts.
    /// </summary>
    int m_BoostPrice = 0;
    int m_CapturePower = 0;


    void Awake()
    {
        main = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        m_IsViewPlay = false;
        m_IsBasePlay = false;
    }

    /// <summary>
    /// ベースに値をセットする
    /// </summary>
    public void SetCaptureItem(string _pass,string _name, int _power,int _endurance, CaptureItem.CaptureType _type)
    {
        m_FrickItem = _pass;
        m_FrickBase.SetCaptureBase(_name, _power, _endurance,_type);

        m_CaptureType = _type;
        // Kept for the EXTRAITEM case in FrickGameStart.
        m_CapturePower = _power;

        m_SecondBaseAnim.SetBool("IsPlay", true);
    }

    public void SetBoostItem(string _pass, string _name, float _power, float _endurance)
    {
        m_BoostItem = _pass;
        m_FrickBase.SetBoostBase(_name, _power, _endurance);
    }

    public void AddBoost()
    {
        // DateTime.MinValue means the free boost was never used; using it stores the current time,
        // so later requests go through an ad.
        if (PlayerCore.Instance.GetFrickBoost() == System.DateTime.MinValue)
        {
            m_ExtraTime = 15;
            FrickManager.main.SetExtraBoost(m_ExtraTime);
            PlayerCore.Instance.SetFrickBoost(System.DateTime.Now);
            EndView();
            UiCore.Instance.SystemWindow("救出時間が15秒延長されました!");
            SoundManager.Instance.PlaySe("30General_Kettei");
        }
        else
        {
            if (Advertisement.IsReady())
            {
                // PlayAds runs only if the player confirms, and checks ad readiness again before
                // showing.
                UiCore.Instance.SystemWindow("動画をみて救出時間を15秒延長する？", PlayAds, null);
            }
            else
            {
                UiCore.Instance.SystemWindow("動画がロードできていません");
            }
        }
    }


    void PlayAds()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show(new ShowOptions()
            {
                resultCallback = RewardBoost
            });
        }
    }

    void RewardBoost(ShowResult result)
    {
        // Only a finished ad grants the boost, with the same effects as the free path; skipped and
        // failed both report no reward.
        switch (result)
        {
            case ShowResult.Finished: //成功した場合
                m_ExtraTime = 15;
                FrickManager.main.SetExtraBoost(m_ExtraTime);
                PlayerCore.Instance.SetFrickBoost(System.DateTime.Now);
                EndView();
                UiCore.Instance.SystemWindow("救出時間が15秒延長されました!");
                SoundManager.Instance.PlaySe("30General_Kettei");
                break;
            case ShowResult.Skipped: //途中でやめた場合
                UiCore.Instance.SystemWindow("報酬を得られませんでした");
                break;
            case ShowResult.Failed://失敗した場合
                UiCore.Instance.SystemWindow("報酬を得られませんでした");
                break;
        }
    }


    public void SetBoostPrice(int _boost)
    {
        bool flag = false;
        switch (_boost)
        {
            case 0:
                // Case 0 needs at least 1000 points: with 999 it shows the shortage message.
                // Otherwise the time is granted now and m_BoostPrice records the cost.
                if(PlayerCore.Instance.GetFishPoint()<1000)
                {
                    flag = true;
                }
                else
                {
                    m_ExtraTime = 15;
                    m_BoostPrice = 1000;
                    FrickManager.main.SetExtraBoost(m_ExtraTime);

                }
                break;
        }
        if(flag)
        {
            UiCore.Instance.SystemWindow("ポイントが足りません");
        }
        else
        {
            EndView();
            UiCore.Instance.SystemWindow("救出時間が15秒延長されました!");
            SoundManager.Instance.PlaySe("30General_Kettei");
        }
    }

    //ベースで確定したら関数呼び出し
    void FrickGameStart()
    {


        //ブーストアイテムを実行する
        if (m_BoostItem != string.Empty)
        {
            ItemCore.ItemC t_Item = ItemCore.Instance.GetBoostItem(m_BoostItem);

            Debug.Log("ブーストパワー" + t_Item.power);
            // The boost item's power goes to FrickManager.SetExtraBoost, the same call used for
            // the 15-second grants.
            FrickManager.main.SetExtraBoost(t_Item.power);

        }
        else
        {
            Debug.Log("ブーストアイテムはありません");
        }

        if(m_BoostPrice!= 0)
        {
            PlayerCore.Instance.ReduceFishPoint(m_BoostPrice);
        }


        FishSpawner.Instance.m_FishStart = true;


        if (m_FrickItem == "EXTRAITEM")
        {
            Debug.Log("EXTRAITEMを確認");
            FrickManager.main.SetCaptureType(m_CaptureType, m_CapturePower);
        }
        else
        {
            FrickManager.main.SetCaptureType(m_CaptureType, ItemCore.Instance.GetCaptureItem(m_FrickItem).power);
        }
        FrickManager.main.FrickStart(m_FrickItem, m_BoostItem);


        // Cleared after starting, so the next setup begins with no items selected.
        ClearBaseContents();

        

    }


    public void PondFrickStart()
    {
        if (m_FrickItem == string.Empty)
        {
            return;
        }

        EndBase();

        // FrickGameStart is passed as a callback rather than called here; ReadyEffect decides when
        // it runs.
        ReadyEffect.main.StartEffect(FrickGameStart);


        ActionLogCore.Instance.LatestAction("FrickGameStart");

    }

    /// <summary>
    /// 各UIを呼び出す
    /// </summary>
    public void CallCaptureUI()
    {
        if (m_IsViewPlay)
        {
            return;
        }

        //スクロールビューは再生中対策に
        m_ScrollContents.CreateAllFrick();

        StartView();
    }

    //ブーストUIを呼び出す
    public void CallBoostUI()
    {
        if (m_IsViewPlay)
        {
            return;
        }

        //スクロールビューは再生中対策に
        m_ScrollContents.CreateAllBoost();

        StartView();
    }


    //準備画面UIを呼び出す
    public void CallBaseUI()
    {
        if (m_IsBasePlay)
        {
            return;
        }

        // Opening the base resets drops, the item list, extra time and price, so each round's
        // setup starts fresh.
        ItemDrop.main.Reset();

        m_ScrollContents.ClearContents();
        m_ScrollContents.CreateAllFrick();

        m_ExtraTime = 0;
        m_BoostPrice = 0;

        m_SecondBaseAnim.SetBool("IsPlay", false);

        m_FrickBase.UpdatePondInfomation();

        StartBase();
    }


    //各UIのコンテンツをクリアする
    void ClearAllViewContents()
    {
        m_ScrollContents.ClearContents();
        m_IsViewPlay = false;
    }

    //ベースの値をクリア
    void ClearBaseContents()
    {
        m_FrickItem = string.Empty;
        m_BoostItem = string.Empty;
        m_FrickBase.ClearBase();
    }

    //ベースを表示
    void StartBase()
    {
        if (m_IsBasePlay)
        {
            return;
        }

        m_IsBasePlay = true;
        m_ItemBaseAnim.SetBool("BaseStart",true);
        m_ComfirmButton.enabled = true;

        UiCore.Instance.ShowAdBanner();
    }

    //ベースを非表示
    public void EndBase()
    {
        if (!m_IsBasePlay)
        {
            return;
        }

        m_IsBasePlay = false;
        m_ItemBaseAnim.SetBool("BaseStart", false);

        m_ComfirmButton.enabled = false;
        UiCore.Instance.HideAdBanner();
    }

    //View系UIを表示
    public void StartView()
    {
        if (m_IsViewPlay)
        {
            return;
        }

        //もうブーストタイムがあったら再生しない
        if (m_ExtraTime != 0)
        {
            UiCore.Instance.SystemWindow("これ以上増やせません");
            return;
        }

        // Never used gives Movie; otherwise IsFrickBoostRevival picks Shop when true and OverMovie
        // when false.
        if (PlayerCore.Instance.GetFrickBoost() == System.DateTime.MinValue)
        {
            m_ItemBoostManager.ChangeState(ItemBoost.State.Movie);
        }
        else
        {
            if(PlayerCore.Instance.IsFrickBoostRevival())
            {
                m_ItemBoostManager.ChangeState(ItemBoost.State.Shop);
            }
            else
            {
                m_ItemBoostManager.ChangeState(ItemBoost.State.OverMovie);
            }
         
        }

        
        m_IsViewPlay = true;
        m_ItemViewAnim.SetBool("ItemStart", true);
    }

    //ViewのUIを非表示
    public void EndView()
    {
        if (!m_IsViewPlay)
        {
            return;
        }

        m_ItemViewAnim.SetBool("ItemStart", false);
    }



    //家に戻る
    public void BackHouti()
    {
        SceneCore.Instance.PowerChangeScene(SceneCore.SceneType.Home);
        // The capture type returns to Tap when leaving for the home scene.
        m_CaptureType = CaptureItem.CaptureType.Tap;

        UiCore.Instance.HideAdBanner();
    }

}
