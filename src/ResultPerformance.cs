/*
 * Plays the creature-by-creature reveal on the result screen. StartPerformance shows the first
 * entry of FrickCore's capture list, and each accepted TouchNext either moves m_PerformanceCount
 * to the next creature or ends the sequence. Each reveal fills in the texts and rarity sprite,
 * plays a rarity sound, loads the fish into FishDisplayManager and sets an Animator flag, FirstGet
 * or IsNext. TouchPossible, which shows the fish and reopens touch input, must run before
 * TouchNext responds. An empty list skips straight to the board and the rank gauge animation.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ResultPerformance : MonoBehaviour
{


    /// <summary>
    /// Rarity sprites, indexed 0–2. GetRare maps rarity 2 and 3 to entries 1 and 2 and any other
    /// value to entry 0, so three entries are needed.
    /// </summary>
    [SerializeField]
    private List<Sprite> m_CreatureSprite = new List<Sprite>();
    [SerializeField]
    private Image m_CreatureImage;
    [SerializeField]
    private Text m_CreatureName;
    [SerializeField]
    private Text m_CreatureTypeName;    //在来種、外来種
    [SerializeField]
    private Text m_CreatureSizeText;
    [SerializeField]
    private Text m_CreatureWeightText;
    [SerializeField]
    private Image m_CreatureRare;   //レア度を飾りとして表示させる
    [SerializeField]
    private Image m_CreatureRare_2; //フチと合わせるための物

    [SerializeField]
    private GameObject m_NewMark;   //New表示

    [SerializeField]
    private GameObject m_EndDisableObject;   //演出が終わったら非表示にしたいオブジェクトたち

    [SerializeField]
    private Canvas m_canvas;    //キャンバス

    [SerializeField]
    private ResultObject m_ResultObject; //リザルトマン



    private Animator m_PerformanceAnimation;

    /// <summary>
    /// Index into FrickCore's capture list of the creature on screen; it starts at 0 and only
    /// NextPerformance advances it.
    /// </summary>
    private int m_PerformanceCount; //現在のリザルト数

    /// <summary>
    /// Gates TouchNext. It is false from Awake and after every accepted touch, and true only after
    /// TouchPossible, so repeated taps during a reveal are ignored.
    /// </summary>
    private bool m_CanTouch;    //タッチ入力出来るか

    /// <summary>
    /// Makes the first-catch voice play at most once per sequence, even when several creatures are
    /// new.
    /// </summary>
    private bool m_FirstGetVoice;   //初回取得のボイスフラグ


    private void Awake()
    {
        m_PerformanceCount = 0;
        m_CanTouch = false;
        m_FirstGetVoice = false;
        m_PerformanceAnimation = GetComponent<Animator>();
    }

    // Use this for initialization
    public void PlayPerformance()
    {
        StartPerformance();
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Converts a UI element's position to screen space through the canvas camera, then back to a
    /// world point on the element's plane.
    /// </summary>
    Vector3 GetWorldPositionFromRectPosition(RectTransform rect)
    {



        //スクリーン座標変換
        Vector2 screenPos = RectTransformUtility.WorldToScreenPoint(m_canvas.worldCamera, rect.position);

        //ワールド座標変換
        Vector3 worldPos = Vector3.zero;
        RectTransformUtility.ScreenPointToWorldPointInRectangle(rect, screenPos, m_canvas.worldCamera, out worldPos);

        return worldPos;
    }

    //在来種、外来種　の在来種を返す
    private string GetTypeName(CreatureType _type)
    {
        // Any type other than Native or Alien gives an empty label.
        switch (_type)
        {
            case CreatureType.Native:

                return "在来種";

            case CreatureType.Alien:

                return "外来種";

            default:
                return string.Empty;

        }
    }

    private string GetWeight(float _weight)
    {

        // Uses the same unit rule as the result rows: 2500 gives "2.50kg" and 850 gives "850.00g".
        if (_weight >= 1000)
        {
            return (_weight / 1000).ToString("N2") + "kg";
        }

        return _weight.ToString("N2") + "g";
    }

    //次のジェネレーション
    public void NextPerformance()
    {
        // The count goes up before indexing; TouchNext calls this only after IsNextCreature has
        // found another entry.
        m_PerformanceCount++;

        CollectionData cData = SingletonMonoBehaviour<CollectionCore>.Instance.GetCollectionData(SingletonMonoBehaviour<FrickCore>.Instance.m_CaptureDataList[m_PerformanceCount].creatureId);

        Performance(
             cData.collectionSprite
            , cData.collectionName
            , GetTypeName(cData.collectionType)
            , SingletonMonoBehaviour<FrickCore>.Instance.m_CaptureDataList[m_PerformanceCount].creatureMaxSize.ToString("N2") + "cm"
            , GetWeight(SingletonMonoBehaviour<FrickCore>.Instance.m_CaptureDataList[m_PerformanceCount].creatureMaxWeight)
            , cData.collectionDetail
            , cData.collectionRare
            , SingletonMonoBehaviour<FrickCore>.Instance.m_CaptureDataList[m_PerformanceCount].isFirstGet);


        // Rarity 1, 2 and 3 each pick their own sound; any other value plays nothing.
        switch (cData.collectionRare)
        {
            case 1:
                SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("18Rescure_ResultCreature1");
                break;
            case 2:
                SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("19Rescure_ResultCreature2");
                break;
            case 3:
                SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("20Rescure_ResultCreature3");
                break;
        }

        // Display data is looked up by catalog number and loaded, then the fish is placed at
        // (0,100,0). Performance has just hidden it, and TouchPossible or ActiveFish shows it
        // again.
        FishDataInfo fishDataInfo = SingletonMonoBehaviour<CollectionCore>.Instance.GetFishDataInfo(cData.collectionNumber);
        Debug.Log(fishDataInfo);
        FishDisplayManager.Instance.LoadData(fishDataInfo);
        //非表示にしていたオブジェクトを戻す
        FishDisplayManager.Instance.FishPosition(new Vector3(0, 100, 0));
    }


    //演出開始(一番最初の演出)
    public void StartPerformance()
    {
        // An empty capture list skips every reveal: it sets the end flag, starts the board and
        // starts the rank gauge animation right here.
        if (SingletonMonoBehaviour<FrickCore>.Instance.m_CaptureDataList.Count <= 0)
        {
            //非表示にしていたオブジェクトを戻す
            m_PerformanceAnimation.SetBool("IsEnd", true);
            m_ResultObject.StartBoard();
            ResultManager.main.StartRankAnimation();
            return;
        }


        // Unlike NextPerformance, this reads the current index without incrementing it, so the
        // first call shows entry 0.
        CollectionData cData = SingletonMonoBehaviour<CollectionCore>.Instance.GetCollectionData(SingletonMonoBehaviour<FrickCore>.Instance.m_CaptureDataList[m_PerformanceCount].creatureId);

        Performance(
            cData.collectionSprite
            , cData.collectionName
            , GetTypeName(cData.collectionType)
            , SingletonMonoBehaviour<FrickCore>.Instance.m_CaptureDataList[m_PerformanceCount].creatureMaxSize.ToString("N2") + "cm"
            , GetWeight(SingletonMonoBehaviour<FrickCore>.Instance.m_CaptureDataList[m_PerformanceCount].creatureMaxWeight)
            , cData.collectionDetail
            , cData.collectionRare
            , SingletonMonoBehaviour<FrickCore>.Instance.m_CaptureDataList[m_PerformanceCount].isFirstGet);

        switch (cData.collectionRare)
        {
            case 1:
                SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("18Rescure_ResultCreature1");
                break;
            case 2:
                SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("19Rescure_ResultCreature2");
                break;
            case 3:
                SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("20Rescure_ResultCreature3");
                break;
        }

        FishDataInfo fishDataInfo = SingletonMonoBehaviour<CollectionCore>.Instance.GetFishDataInfo(cData.collectionNumber);
        Debug.Log(fishDataInfo);
        FishDisplayManager.Instance.LoadData(fishDataInfo);
        //非表示にしていたオブジェクトを戻す
        FishDisplayManager.Instance.FishPosition(new Vector3(0, 100, 0));
    }

    //演出終了(一番最後の演出)
    public void EndPerformance()
    {
        // Ends the reveals by setting IsEnd, hiding the fish and starting the board.
        m_PerformanceAnimation.SetBool("IsEnd", true);

        //生き物を非表示
        FishDisplayManager.Instance.SetActive(false);

        //ボードアニメーション開始
        m_ResultObject.StartBoard();
    }

    //演出終了時に非表示にしていたオブジェクトたちを表示
    public void DisableObjects()
    {
        m_EndDisableObject.SetActive(false);
    }

    //初登場演出の終わり
    public void FirstPerformanceEnd()
    {
        m_PerformanceAnimation.SetBool("FirstGet", false);
    }

    //次の演出が来たので戻す
    public void EndWhiteOut()
    {
        m_PerformanceAnimation.SetBool("IsNext", false);
    }

    //生き物が動いて、タッチできるようになるタイミング
    public void TouchPossible()
    {
        //newマーク表示
        if (SingletonMonoBehaviour<FrickCore>.Instance.m_CaptureDataList[m_PerformanceCount].isFirstGet)
        {
            // The New mark follows the current entry's isFirstGet flag, and TouchNext clears it
            // again.
            m_NewMark.SetActive(true);
        }
        else
        {
            m_NewMark.SetActive(false);
        }

        //生き物を表示
        FishDisplayManager.Instance.SetActive(true);

        m_CanTouch = true;
    }

    private Sprite GetRare(int _rare)
    {

        switch (_rare)
        {
            case 2:

                return m_CreatureSprite[1];

            case 3:

                return m_CreatureSprite[2];

            default:
                return m_CreatureSprite[0];

        }
    }

    //演出テキストやボタンの動き
    //演出文章、演出時間、演出カスタム関数
    private void Performance(Sprite _sp, string _name, string _type, string _size, string _weight,string _detail, int _rare,bool _isFirst)
    {

        m_CreatureImage.sprite = _sp;
        m_CreatureName.text = _name;
        m_CreatureTypeName.text = _type;
        m_CreatureSizeText.text = _size;
        m_CreatureWeightText.text = _weight;
        m_CreatureRare.sprite = GetRare(_rare);
        // The second rarity image copies the first, so the frame and the decoration show the same
        // rarity.
        m_CreatureRare_2.sprite = m_CreatureRare.sprite;

        //初回のみボイスを再生
        if (_isFirst && !m_FirstGetVoice)
        {
            // Plays one of two voices at random, and only for the first new creature in the
            // sequence.
            m_FirstGetVoice = true;
            List<string> soundNumber = new List<string>();
            soundNumber.Add("57");
            soundNumber.Add("58");
            SingletonMonoBehaviour<SoundVoiceManager>.Instance.RandomPlaySE(soundNumber);
        }

        // First-time catches use the FirstGet animation and the rest use IsNext. Both hide the
        // fish until TouchPossible or ActiveFish shows it.
        if (_isFirst)
        {
            //演出アニメーション
            m_PerformanceAnimation.SetBool("FirstGet", true);
            //生き物を非表示
            FishDisplayManager.Instance.SetActive(false);

        }
        else
        {
            m_PerformanceAnimation.SetBool("IsNext", true);
            //生き物を非表示
            FishDisplayManager.Instance.SetActive(false);
        }
    }

    //アルファを戻す
    public void ActiveFish()
    {
        FishDisplayManager.Instance.SetActive(true);
    }

    //次のユニットがあるかどうか
    private bool IsNextCreature()
    {
        // True while entries remain after the current one; with 3 captures it is true at index 0
        // and 1 and false at 2.
        if (m_PerformanceCount < SingletonMonoBehaviour<FrickCore>.Instance.m_CaptureDataList.Count - 1)
        {
            return true;
        }

        return false;
    }

    //タッチをしたら次へ(タッチをして連打した場合のエラー防止もチェックします)
    public void TouchNext()
    {

        if (!m_CanTouch)
        {
            return;
        }

        // Closing the gate before any other work is what stops fast double taps from skipping a
        // creature.
        m_CanTouch = false;
        m_NewMark.SetActive(false);//newマークは念の為に

        //次のデータが無ければ
        if (!IsNextCreature())
        {
            EndPerformance();
        }
        else
        {
            NextPerformance();
        }
    }
}
