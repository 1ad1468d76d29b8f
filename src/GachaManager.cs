/*
 * Runs the gacha screen: it switches between a normal and a rare box, checks and spends fish
 * points or diamonds, and draws a weighted random prize. Every paid, free or ad-reward draw goes
 * through GachaGet, which picks an entry with GachaLotteryNumber, adds it to the inventory through
 * ItemCore and passes its sprite, rarity, name and description to GachaWindow. m_GachaState
 * records which box is shown, so GachaArrowSwitch can restore the right arrow after a draw. The
 * free-draw timestamp kept by PlayerCore decides both the ad button state and whether the next
 * free draw needs an ad.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using UnityEngine.Advertisements;
using UnityEngine.Events;

public class GachaManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so other scripts can reach it only after this object has woken; if
    /// several instances wake, the last one wins.
    /// </summary>
    public static GachaManager main;
    public enum GachaRare
    {
        Normal,
        Rare,
        SuperRare,
        Ultimate
    }

    /// <summary>
    /// One prize entry: the type, ID, count and capture type go to ItemCore, the rarity and sprite
    /// go to the window, and the weight counts only against other entries in the same list.
    /// </summary>
    [System.Serializable]
    public class Gacha
    {
        public ItemCore.ItemType itemType;//アイテムの種類
        public GachaRare m_Rare;
        public Sprite m_ItemSprite;
        public int itemTypeNumber;//ID
        public int itemCount;//獲得数
        public int gachaWeight;//重み付け
        public CaptureItem.CaptureType captureType;//入手の仕方

        public Gacha(ItemCore.ItemType _type, GachaRare _rare, Sprite _sprite, int _itype, int _icount, int _gweight, CaptureItem.CaptureType _capType = CaptureItem.CaptureType.Tap)
        {
            itemType = _type;
            m_Rare = _rare;
            m_ItemSprite = _sprite;
            itemTypeNumber=_itype;
            itemCount=_icount;
            gachaWeight = _gweight;
            captureType = _capType;
        }
    }

    [SerializeField] private Sprite m_ItemBoxSample;//アイテムボックスの種類のサンプル
    [SerializeField] private Animator m_GachaBoxAnim;//ガチャのボックスを入れ替える用のアニメ
    [SerializeField] private Animator m_GachaEnergyAnim;//ガチャチャージのアニメ
    /// <summary>
    /// 0 while the normal box is selected and 1 while the rare box is; GachaArrowSwitch reads it to
    /// choose which arrow to show again.
    /// </summary>
    private int m_GachaState; //ガチャの状態が通常なのかレアなのか
    [SerializeField] private GameObject m_Next;//次に行くボタン
    [SerializeField] private GameObject m_Prev;//前に戻すボタン
    /// <summary>
    /// Shown only while the normal box is selected; GachaBoxChange always sets these opposite to
    /// m_RareButton.
    /// </summary>
    [SerializeField] private List<GameObject> m_NormalButton;
    [SerializeField] private List<GameObject> m_RareButton;
    /// <summary>
    /// Prize pools by tier; GachaLotteryNumber picks one of these three lists and indexes its first
    /// entry, so any list that can be chosen must be non-empty.
    /// </summary>
    public List<Gacha> m_NGachaList = new List<Gacha>();
    public List<Gacha> m_RGachaList = new List<Gacha>();
    public List<Gacha> m_SRGachaList = new List<Gacha>();
    [SerializeField] private ItemBoost m_ItemBoostManager;

    private void Awake()
    {
        main = this;
    }
    public void DebugAddFishPoint()
    {
        SingletonMonoBehaviour<PlayerCore>.Instance.AddFishPoint(10000);
    }
    /// <summary>
    /// Starts on the normal box and syncs the ad button with the stored free-draw timestamp.
    /// </summary>
    private void Start()
    {
        m_GachaState = 0;
        UpdateAdsGacha();
    }

    /// <summary>
    /// スタート広告
    /// </summary>
    private void UpdateAdsGacha()
    {
        // Sets the ItemBoost state from PlayerCore: 0 when no timestamp was ever stored
        // (DateTime.MinValue), 1 when PlayerCore reports the boost as revived, otherwise 2. It
        // runs at start and again after every draw that stores a new timestamp.
        if (SingletonMonoBehaviour<PlayerCore>.Instance.GetGachaBoost()==System.DateTime.MinValue)
        {
            m_ItemBoostManager.ChangeState(0);
        }
        else if(SingletonMonoBehaviour<PlayerCore>.Instance.IsGachaBoostRevival())
        {
            m_ItemBoostManager.ChangeState(1);
        }
        else
        {
            m_ItemBoostManager.ChangeState(2);
        }
    }

    /// <summary>
    /// スタートガチャ広告を使う
    /// </summary>
    public void AdsGachaButton()
    {
        // The first use, before any timestamp exists, draws a normal prize at once with no ad;
        // later uses open a confirmation dialog whose accept action is PlayAds.
        if (SingletonMonoBehaviour<PlayerCore>.Instance.GetGachaBoost() == System.DateTime.MinValue)
        {
            GachaArrowSwitch(false);
            GachaGet(false);
            m_GachaBoxAnim.SetTrigger("IsNext");
            // The time must be stored before UpdateAdsGacha runs, or the button would still read
            // MinValue and stay in state 0.
            SingletonMonoBehaviour<PlayerCore>.Instance.SetGachaBoost(System.DateTime.Now);
            UpdateAdsGacha();
        }
        else
        {
            SingletonMonoBehaviour<UiCore>.Instance.SystemWindow("動画を見てガチャ1回回す？",PlayAds,null);
        }
    }

    /// <summary>
    /// true shows the arrow for the current box (next on normal, previous on rare) and changes
    /// nothing for any other state; false hides both. Every draw path calls it with false first,
    /// and EndGacha calls it with true.
    /// </summary>
    public void GachaArrowSwitch(bool _b)
    {
        if (_b)
        {
            switch (m_GachaState)
            {
                case 0:
                    m_Next.SetActive(true);
                    m_Prev.SetActive(false);
                    break;
                case 1:
                    m_Next.SetActive(false);
                    m_Prev.SetActive(true);
                    break;
            }
        }
        else
        {
            m_Next.SetActive(false);
            m_Prev.SetActive(false);
        }
    }



    /// <summary>
    /// タップされたら、ガチャのアイテムボックスを変更する
    /// </summary>
    /// <param name="_number"></param>
    public void GachaBoxChange(int _number)
    {
        //ノーマルが押されたかレアが押されたか
        switch (_number)
        {
            // 0 selects the normal box and 1 the rare one. The arrows and button sets change at
            // once, but the box visual change is handed to GachaFlash, which keeps it until its
            // PlayAction is called. Any other number changes nothing.
            case 0:
                m_Next.SetActive(true);
                m_Prev.SetActive(false);
                m_GachaState = 0;
                GachaFlash.main.SetAction(GachaObjectManager.main.ChangeNormal);
                foreach (var item in m_NormalButton)
                {
                    item.SetActive(true);
                }
                foreach (var item in m_RareButton)
                {
                    item.SetActive(false);
                }
                break;
            case 1:
                m_Next.SetActive(false);
                m_Prev.SetActive(true);
                m_GachaState = 1;
                GachaFlash.main.SetAction(GachaObjectManager.main.ChangeGold);
                foreach (var item in m_NormalButton)
                {
                    item.SetActive(false);
                }
                foreach (var item in m_RareButton)
                {
                    item.SetActive(true);
                }
                break;
        }
    }

    public void PlayNext()
    {
        m_GachaBoxAnim.SetTrigger("IsNext");
    }

    public void EndGacha()
    {
        GachaArrowSwitch(true);
    }
    /// <summary>
    /// Shared draw step. The prize is added to the inventory first, then its display info is read
    /// back from ItemCore for the same type, ID and capture type, so the window shows ItemCore's
    /// name and description.
    /// </summary>
    private void GachaGet(bool _rare)
    {
        GachaArrowSwitch(false);
        SingletonMonoBehaviour<SoundVoiceManager>.Instance.PlaySe("64");
        GachaObjectManager.main.GachaShageSwitch(true);
        Gacha item = GachaLotteryNumber(_rare);
        SingletonMonoBehaviour<ItemCore>.Instance.AddItem(item.itemType, item.itemTypeNumber, item.itemCount, item.captureType);
        ItemCore.ItemInfo iteminfo = SingletonMonoBehaviour<ItemCore>.Instance.GetItemInfo(item.itemType, item.itemTypeNumber, item.captureType);
        GachaWindow.main.SetItem(item.m_ItemSprite, item.m_Rare, iteminfo.itemName, iteminfo.itemDiscription);
    }
    /// <summary>
    /// ノーマルガチャを引く
    /// </summary>
    public void PlayGacha()
    {
        // Needs at least 1000 fish points and stops with a message otherwise. The check happens
        // before the cost is deducted, so the amount checked and the amount spent are both 1000.
        if (!HasFishPoint())
        {
            SingletonMonoBehaviour<UiCore>.Instance.SystemWindow("フィッシュポイントが足りません");
            return;
        }
        GachaArrowSwitch(false);
        SingletonMonoBehaviour<PlayerCore>.Instance.ReduceFishPoint(1000);
        GachaGet(false);
        m_GachaBoxAnim.SetTrigger("IsNext");
    }

    /// <summary>
    /// ゴールドガチャを引く
    /// </summary>
    public void PlayDiamondGacha()
    {
        // Needs at least 10 diamonds. Passing true to GachaGet makes this draw always come from
        // the super rare pool.
        if (!HasDiamond())
        {
            SingletonMonoBehaviour<UiCore>.Instance.SystemWindow("ダイヤが足りません");
            return;
        }
        GachaArrowSwitch(false);
        SingletonMonoBehaviour<PlayerCore>.Instance.ReduceDiamond(-10);
        GachaGet(true);
        m_GachaBoxAnim.SetTrigger("IsNext");
    }

    /// <summary>
    /// 広告を再生する
    /// </summary>
    public void PlayAds()
    {
        // Does nothing when no ad is ready; otherwise RewardAds receives the show result.
        if (Advertisement.IsReady())
        {
            ShowOptions option = new ShowOptions()
            {
                resultCallback = RewardAds
            };
            Advertisement.Show(option);
        }
    }

    /// <summary>
    /// 広告の結果で報酬を渡す
    /// </summary>
    /// <param name="result"></param>
    private void RewardAds(ShowResult result)
    {
        // Only a finished ad grants the draw and stores a new free-draw time. Skipped and failed
        // results show the same no-reward message and leave the timestamp unchanged.
        switch (result)
        {
            case ShowResult.Finished:
                GachaArrowSwitch(false);
                GachaGet(false);
                m_GachaBoxAnim.SetTrigger("IsNext");
                SingletonMonoBehaviour<PlayerCore>.Instance.SetGachaBoost(System.DateTime.Now);
                UpdateAdsGacha();
                break;
            case ShowResult.Skipped:
                SingletonMonoBehaviour<UiCore>.Instance.SystemWindow("報酬を得られませんでした");
                break;
            case ShowResult.Failed:
                SingletonMonoBehaviour<UiCore>.Instance.SystemWindow("報酬を得られませんでした");
                break;
        }
    }

    /// <summary>
    /// ガチャ始める
    /// </summary>
    public void PlayEneygy()
    {
        // Only starts the charge animation and its sound; no draw or payment happens here.
        m_GachaEnergyAnim.SetTrigger("IsPlay");
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("49Gacha_TAPOPEN");
    }
    /// <summary>
    /// フィッシュポイントがあるかどうか
    /// </summary>
    /// <returns></returns>
    private bool HasFishPoint()
    {
        // Exactly 1000 passes, because the check is >= and matches the amount PlayGacha deducts.
        if (SingletonMonoBehaviour<PlayerCore>.Instance.GetFishPoint()>=1000)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// ダイヤがあるかどうか
    /// </summary>
    /// <returns></returns>
    private bool HasDiamond()
    {
        // Exactly 10 diamonds is enough, because the check is >=.
        if (SingletonMonoBehaviour<PlayerCore>.Instance.GetDiamond()>=10)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// ガチャの数値を抽選する
    /// </summary>
    /// <returns></returns>
    private Gacha GachaLotteryNumber(bool _rare)
    {
        // Two-stage draw: a tier roll picks the pool, then a weighted roll picks an entry from it.
        // When _rare is set, the tier roll still runs but its pool is replaced by the super rare
        // list.
        int lotteryNumber = 0;
        int sum = 0;
        int gType = 0;
        // The int Range excludes the upper bound, so number is 0 to 99: 0–69 gives normal (70%),
        // 70–94 rare (25%) and 95–99 super rare (5%).
        int number = Random.Range(0, 100);
        if (number >= 0 && number < 70)
        {
            gType = 0;
        }
        else if (number >= 70 && number < 95)
        {
            gType = 1;
        }
        else
        {
            gType = 2;
        }
        List<Gacha> gachaList=new List<Gacha>();
        switch (gType)
        {
            case 0:
                gachaList = m_NGachaList;
                break;
            case 1:
                gachaList = m_RGachaList;
                break;
            case 2:
                gachaList = m_SRGachaList;
                break;
        }
        if (_rare)
        {
            gachaList = m_SRGachaList;
        }

        // The total weight of the chosen pool sets the range of the item roll.
        for (int i = 0; i < gachaList.Count; i++)
        {
            sum += gachaList[i].gachaWeight;
        }
        //アイテムの抽選
        int num = Random.Range(0, sum);
        // current is the running total of weights up to entry i. With weights 5, 3 and 2 the sum
        // is 10 and num is 0 to 9; for num 6, 6 < 5 fails, current becomes 8, and 6 < 8 picks
        // index 1. Each entry wins with a chance of its weight divided by the sum.
        int current = gachaList[0].gachaWeight;
        for (int i = 0; i < gachaList.Count; i++)
        {
            if (num < current)
            {
                lotteryNumber = i;
                break;
            }
            if (i < gachaList.Count)
            {
                current += gachaList[i + 1].gachaWeight;
            }
        }
        Debug.Log("Choice" + lotteryNumber);
        return gachaList[lotteryNumber];
    }
}
