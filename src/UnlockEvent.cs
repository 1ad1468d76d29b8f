/*
 * Plays the pond unlock event one pond at a time. PlayUnlockEvent takes the list, shows the first
 * pond and starts the Animator. UnlockAnimButton then adds that pond's conditions one per second.
 * NextPond runs the current pond's unlock action and either shows the next pond or ends the event.
 * main is set in Awake, so other code reaches the last awakened instance through it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UnlockEvent : MonoBehaviour
{
    public static UnlockEvent main;

    [SerializeField] UnlockContent m_UnlockContent;
    private int m_UnlockNumber;

    [SerializeField] GameObject m_RotateEffect;
    [SerializeField] Image m_PondImage;
    [SerializeField] Text m_PondName;
    private Animator m_Anim;
    private bool m_IsButtonLock;
    private UnityAction m_PushAction;

    //----↓解放リスト
    private List<PondData> m_UnlockPondList = new List<PondData>();

    void Awake()
    {
        main = this;
        m_Anim = GetComponent<Animator>();
    }

    void Update()
    {
        RotateObject();
    }

    private void RotateObject()
    {
        // Turns one degree per frame, so the speed follows the frame rate.
        m_RotateEffect.transform.Rotate(0, 0, 1);
    }

    private void ReflashInfo()
    {
        m_PondImage.sprite = m_UnlockPondList[m_UnlockNumber].pondSprite;
        m_PondName.text = m_UnlockPondList[m_UnlockNumber].name;
        // Stores the pond's UnlockPond action for NextPond, which runs it when the player moves
        // past this pond.
        m_PushAction = m_UnlockPondList[m_UnlockNumber].UnlockPond;

    }

    /// <summary>
    /// The list must hold at least one pond, since ReflashInfo reads index 0 at once.
    /// </summary>
    public void PlayUnlockEvent(List<PondData> _pList)
    {
        m_UnlockPondList = _pList;
        m_UnlockNumber = 0;

        ReflashInfo();
        
        m_Anim.SetBool("IsPlay", true);
        SingletonMonoBehaviour<SoundManager>.Instance.StopBgm();
    }


    public void NextPond()
    {
        // The index moves on first, but m_PushAction still holds the previous pond's action, so
        // that pond is the one unlocked. Clearing it afterwards prevents a repeat before
        // ReflashInfo stores the next pond's action.
        m_UnlockNumber++;

        //pond開放
        if (m_PushAction != null) m_PushAction();
        m_PushAction = null;

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("30General_Kettei");
        

        // Example: with three ponds, the third call raises the index to 3 and ends the event
        // instead of reading past the list.
        if (m_UnlockNumber >= m_UnlockPondList.Count)
        {
            EndEvent();
        }
        else
        {
            LockAnimButton();
            ReflashInfo();
            // Clears the old conditions here. The next pond's conditions appear only when
            // UnlockAnimButton runs again.
            m_UnlockContent.ClearContents();
            m_Anim.SetTrigger("Replay");
        }
    }

    public void UnlockAnimButton()
    {
        m_IsButtonLock = false;
        // Starts listing the conditions of the pond at m_UnlockNumber.
        StartAddConditionNode();
    }

    public void LockAnimButton()
    {
        m_IsButtonLock = true;
    }


    private void StartAddConditionNode()
    {
        StartCoroutine(AddConditionNode());
    }

    private IEnumerator AddConditionNode()
    {
        m_UnlockContent.ClearContents();

        // Each condition gets one node followed by a one-second wait, and ConditionEnd fires only
        // after the last one. With no conditions it fires at once.
        for (int i = 0; i < m_UnlockPondList[m_UnlockNumber].unlockData.Count; i++)
        {
            m_UnlockContent.CreateContent(GetConditionText(m_UnlockPondList[m_UnlockNumber].unlockData[i]));
            yield return new WaitForSeconds(1.0f);
        }
        m_Anim.SetTrigger("ConditionEnd");
    }



    private string GetConditionText(UnlockData _data)
    {
        string text = string.Empty;
        switch (_data.type)
        {
            case UnlockType.PondID:
                // Looks the pond up by the name PondData plus its id, and falls back to the
                // asset-bundle pond data when that lookup returns null.
                string pondName = (SingletonMonoBehaviour<PondCore>.Instance.GetPondData("PondData" + _data.id) ?? SingletonMonoBehaviour<PondCore>.Instance.GetAssetBundlePondData(_data.id)).name;
                text = pondName + "を解放した";
                break;
            case UnlockType.Rank:
                text = "Rank" + _data.count + "以上になる";
                break;
            case UnlockType.Creature:
                string collectName = SingletonMonoBehaviour<CollectionCore>.Instance.GetCollectionData(_data.id).collectionName;
                text = collectName + "を" + _data.count + "匹以上救出する";
                break;
        }

        // Types outside the three cases return an empty string.
        return text;
    }

    private void VoiceCall()
    {
        SingletonMonoBehaviour<SoundVoiceManager>.Instance.PlaySe("53");
    }

    public void BGMStart()
    {
        SingletonMonoBehaviour<SoundManager>.Instance.PlayBgm("NewStage");
        // Invoke finds VoiceCall by name, so renaming that method silently stops the voice.
        Invoke("VoiceCall", 1.0f);
    }

    private void EndEvent()
    {
        Debug.Log("イベント終了");
        m_Anim.SetBool("IsPlay", false);
        SingletonMonoBehaviour<ActionLogCore>.Instance.LatestAction("MapUnlockNewArea");
        // The login bonus is initialized only once the whole event has ended.
        LoginBonus.main.Initialize();
        SingletonMonoBehaviour<SoundManager>.Instance.PlayBgm("Opening");
    }
}
