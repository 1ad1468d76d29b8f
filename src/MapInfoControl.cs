/*
 * Shows a rotating map ticker. Each message names a random pond and a creature listed for that
 * pond's prefecture, and on some cycles it shows an ongoing mass-generation event in red instead.
 * A timer fires the info animation every five seconds and counts the pop-ups, and EndInfo chooses
 * the next text from that count. UpdateMessage depends on GetPond storing the picked pond before
 * the creature search reads its prefecture.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// マップのインフォメーション
/// </summary>
public class MapInfoControl : MonoBehaviour {

    /// <summary>
    /// インフォアニメーション
    /// </summary>
    private Animator m_InfoAnim;

    /// <summary>
    /// 情報をアップデートする
    /// </summary>
    [SerializeField]
    private Text m_Message;

    /// <summary>
    /// メッセージを切り替えるタイマー
    /// </summary>
    private float m_MessageTimer;

    /// <summary>
    /// ピックしたデータ
    /// </summary>
    private PondData m_PickData;

    /// <summary>
    /// ピックした魚
    /// </summary>
    private CollectionData m_PickCollection;

    /// <summary>
    /// イベントのポップアップ数
    /// </summary>
    private int m_EventPopUpCount;
    
    /// <summary>
    /// 魚のリスト
    /// </summary>
    private List<CollectionData> m_CreatureList = new List<CollectionData>();

    /// <summary>
    /// 池のリスト
    /// </summary>
    private List<int> m_PondNumberList = new List<int>();

    // Use this for initialization
    void Awake ()
    {
        m_InfoAnim = GetComponent<Animator>();

        // The first message is chosen here, because the timer only fires the animation and never
        // sets text.
        PlayInfo();
	}

    // Update is called once per frame
    void Update ()
    {
        CountTimer();
	}

    /// <summary>
    /// タイマーカウンドへ
    /// </summary>
    private void CountTimer()
    {
        m_MessageTimer += Time.deltaTime;

        //五秒立ったらアニメーション起動
        if (m_MessageTimer >= 5)
        {
            // The timer restarts from zero rather than keeping the overshoot, so pop-ups come
            // slightly more than five seconds apart.
            m_MessageTimer = 0;
            // The count rises with each timed pop-up but not with the one started by PlayInfo.
            m_EventPopUpCount++;
            m_InfoAnim.SetTrigger("IsPlay");
        }
    }

    /// <summary>
    /// インフォの再生
    /// </summary>
    public void PlayInfo()
    {
        m_InfoAnim.SetTrigger("IsPlay");

        UpdateMessage();
    }

    /// <summary>
    /// 終了時の処理
    /// </summary>
    public void EndInfo()
    {
        //イベントの発生と通常の情報表示を切り替える
        if (m_EventPopUpCount > 2)
        {
            // The count resets whether or not an event is running, so an event message can show
            // again only after three more timed pop-ups.
            m_EventPopUpCount = 0;

            if (SingletonMonoBehaviour<EventCore>.Instance.m_MassGenerationData.isEvent)
            {
                UpdateEventMessage();
                return;
            }
        }

        UpdateMessage();
    }

    /// <summary>
    /// アップデートイベントメッセージ
    /// </summary>
    private void UpdateEventMessage()
    {
        var __data = SingletonMonoBehaviour<PondCore>.Instance.GetPondData("PondData" + SingletonMonoBehaviour<EventCore>.Instance.m_MassGenerationData.pondId);
        var __collectionData = SingletonMonoBehaviour<CollectionCore>.Instance.GetCollectionData(SingletonMonoBehaviour<EventCore>.Instance.m_MassGenerationData.massGenerationCreature);

        m_Message.text = __data.name + " に\n" + __collectionData.collectionName + " が大量発生中！";
        // This red is undone by UpdateMessage, which sets black before writing its own text.
        m_Message.color = Color.red;
    }

    /// <summary>
    /// メッセージをアップデートする
    /// </summary>
    private void UpdateMessage()
    {
        // Both caches load once and are reused; they refill only while empty.
        if (m_CreatureList.Count < 1)
            m_CreatureList = SingletonMonoBehaviour<CollectionCore>.Instance.GetAllCollectionData();

        var scientificName = string.Empty;
        // GetPond must run before the loop, because it sets m_PickData, whose prefecture each
        // match is checked against.
        var _string = GetPond();

        // Draws 30 random creatures. The break below exits only the table scan, so later draws
        // keep searching and the name of the last matching draw is the one shown.
        for (int i = 0; i < 30; i++)
        {
            var _number = Random.Range(0, m_CreatureList.Count);
            var _coll = m_CreatureList[_number];

            // The ID text picks the table: IDs containing "NA" are looked up in sheet 0 and those
            // containing "AL" in sheet 1, and IDs with neither are skipped.
            if (_coll.collectionNumber.Contains("NA"))
            {
                for (int j = 0; j < SingletonMonoBehaviour<CollectionCore>.Instance.m_ExcelData.sheets[0].list.Count; j++)
                {
                    if (_coll.collectionNumber == SingletonMonoBehaviour<CollectionCore>.Instance.m_ExcelData.sheets[0].list[j].FishID)
                    {
                        if (SingletonMonoBehaviour<CollectionCore>.Instance.CheckPrefectureList(
                            SingletonMonoBehaviour<CollectionCore>.Instance.m_ExcelData.sheets[0].list[j].Prefecture,
                            m_PickData.prefecture))
                        {
                            scientificName = _coll.collectionName;
                            break;
                        }
                    }
                }
            }
            else if (_coll.collectionNumber.Contains("AL"))
            {
                for (int j = 0; j < SingletonMonoBehaviour<CollectionCore>.Instance.m_ExcelData.sheets[1].list.Count; j++)
                {
                    if (_coll.collectionNumber == SingletonMonoBehaviour<CollectionCore>.Instance.m_ExcelData.sheets[1].list[j].FishID)
                    {
                        if (SingletonMonoBehaviour<CollectionCore>.Instance.CheckPrefectureList(
                            SingletonMonoBehaviour<CollectionCore>.Instance.m_ExcelData.sheets[1].list[j].Prefecture,
                            m_PickData.prefecture))
                        {
                            scientificName = _coll.collectionName;
                            break;
                        }
                    }
                }
            }

        }

        m_Message.color = Color.black;
        // When none of the 30 draws matched, the text is cleared and that pop-up shows no message.
        if (scientificName != string.Empty)
            m_Message.text = _string + " に\n" + scientificName + " の目撃情報！";
        else
            m_Message.text = string.Empty;
    }

    /// <summary>
    /// 池の取得
    /// </summary>
    /// <returns></returns>
    private string GetPond()
    {
        if (m_PondNumberList.Count < 1)
            m_PondNumberList = SingletonMonoBehaviour<PondCore>.Instance.GetPondDataNumber();

        // Random.Range with integers excludes the upper bound, so any index from 0 to Count - 1
        // can come up.
        var _pItem = Random.Range(0, m_PondNumberList.Count);

        // The pond is stored as well as named, for the prefecture check in UpdateMessage.
        m_PickData = SingletonMonoBehaviour<PondCore>.Instance.GetPondData("PondData" + m_PondNumberList[_pItem]);

        return m_PickData.name;
    }

}
