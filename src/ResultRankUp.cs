/*
 * Shows the rank-up popup. SetRank, or SetRankAction which also stores a callback, fills in the
 * old and new rank, title and sprite and turns on the Animator's IsPlay state, while Update spins
 * a decoration. EndRank closes the popup: it runs and clears any stored callback, hides the popup,
 * scores event points through ResultManager outside tutorial scenes, and logs the action.
 */
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ResultRankUp : MonoBehaviour
{

    public static ResultRankUp main;

    [SerializeField]
    private Text m_NowRank;

    [SerializeField]
    private Text m_NextRank;

    [SerializeField]
    private Text m_RankName;

    [SerializeField]
    private Image m_RankImage;

    [SerializeField]
    private GameObject m_RotateObject;  //回転

    private UnityAction m_PushAction;  //PushAction　ならAction実行

    private Animator m_Anim;

    // Use this for initialization
    void Awake()
    {
        main = this;
        m_Anim = GetComponent<Animator>();
    }
    
    // Update is called once per frame
    void Update()
    {

        RotationEffect();
    }
    
    void RotationEffect()
    {
        // The rotation is one degree per frame, not per second, so its speed follows the frame
        // rate.
        m_RotateObject.transform.Rotate(0,0,-1);
    }
    
    public void SetRank(int _now, int _next, string _rankName, Sprite _rankSprite)
    {
        m_NowRank.text = _now.ToString();
        m_NextRank.text = _next.ToString();
        m_RankName.text = _rankName;
        m_RankImage.sprite = _rankSprite;

        m_Anim.SetBool("IsPlay", true);

        //ランク　おめでとう！
        List<string> sound = new List<string>();
        sound.Add("71");
        sound.Add("72");
        sound.Add("73");
        // SetRank plays one of three voices at random plus the effect sound; SetRankAction plays
        // neither.
        SingletonMonoBehaviour<SoundVoiceManager>.Instance.RandomPlaySE(sound);

        //サウンドを再生　ランクアップ演出
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("23Rescure_ResultGaugeRankUpEffect");

    }


    public void SetRankAction(int _now, int _next, string _rankName, Sprite _rankSprite, UnityAction _action)
    {
        m_NowRank.text = _now.ToString();
        m_NextRank.text = _next.ToString();
        m_RankName.text = _rankName;
        m_RankImage.sprite = _rankSprite;
        m_PushAction = _action;

        m_Anim.SetBool("IsPlay", true);
    }

    public void EndRank()
    {

        //アクションが再生された場合はこのキャンバス（アニメーションが終わるタイミング）で実行する
        if (m_PushAction != null)
        {
            m_PushAction.Invoke();
        }

        // Clearing after the invoke keeps a callback from running again on a later EndRank.
        m_PushAction = null;//Actionが重なると実行が一気にされるので、リセットするように実行後値を初期化する
        m_Anim.SetBool("IsPlay", false);

        //イベント評価を実行
        if (!SceneManager.GetActiveScene().name.Contains("Tutorial"))
        {
            // Scenes whose name contains "Tutorial" skip event scoring; any other scene needs
            // ResultManager.main to exist.
            ResultManager.main.PopUpEventPoint();
        }

        //ランクアップを終えているユーザー
        SingletonMonoBehaviour<ActionLogCore>.Instance.LatestAction("FrickResultRankEnd");
    }
}
