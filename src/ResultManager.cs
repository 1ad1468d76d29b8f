/*
 * Runs the result screen's rank gauge. Awake fills in the title, fish points and the current gap
 * to the next rank. StartRankAnimation takes a snapshot of the user's rank and points, adds the
 * fish points to PlayerCore at once, and animates the gauge through chained RankUpAnimation
 * coroutines, one per rank crossed. The final run either shows ResultRankUp when a rank was
 * crossed or awards event points directly, then stops the BGM and enables the buttons. The
 * scene-change methods reset the pond's water and timer before leaving.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class ResultManager : MonoBehaviour
{

    /// <summary>
    /// Set in Awake; ResultPerformance and ResultRankUp reach this instance through it.
    /// </summary>
    public static ResultManager main;

    public Text m_PondTitle;        //池の名前
    public Text m_FishPoint;        //取得したフィッシュポイント
    public Text m_UserRankAt;   //何ポイントで次のランクか
    public Image m_RankGauge;   //次のランクへのゲージ

    [SerializeField]
    private Sprite m_DefaultSprite;

    /// <summary>
    /// m_UserRankPoint and m_UserRank are the animation's moving copies, advanced once per rank
    /// crossed. The m_Start values keep the snapshot from before the award and are used to compute
    /// every later target.
    /// </summary>
    private double m_UserRankPoint; //ユーザーのランクポイント
    private int m_UserRank;           //ユーザーのランク
    private double m_StartRankPoint;    //スタート時のユーザーのランクポイント
    private int m_StartRank;    //スタート時のユーザーのランク

    /// <summary>
    /// Set only when the first check finds a rank-up; the final animation run reads it to choose
    /// the rank-up popup over direct event scoring.
    /// </summary>
    private bool m_IsRankEffect;    //ランク変化があったかどうか

    [SerializeField]
    private Button m_MapButton;

    [SerializeField]
    private Button m_CollectionButton;

    void Awake()
    {
        main = this;

        m_PondTitle.text = SingletonMonoBehaviour<FrickCore>.Instance.m_PondName;
        m_FishPoint.text = SingletonMonoBehaviour<FrickCore>.Instance.m_GetFishPoint.ToString();
        m_RankGauge.fillAmount = SingletonMonoBehaviour<PlayerCore>.Instance.GetNextRankAtPoint();
        // The text uses values from before this session's points are added. For example, rank 3
        // with a requirement of 500 and 420 points reads "RANK4まであと 80".
        m_UserRankAt.text = "RANK" + (SingletonMonoBehaviour<PlayerCore>.Instance.GetUserRank()+1) + "まであと " + (SingletonMonoBehaviour<PlayerCore>.Instance.NextNeedRankPoint(SingletonMonoBehaviour<PlayerCore>.Instance.GetUserRank())-SingletonMonoBehaviour<PlayerCore>.Instance.GetUserRankPoint());

    }

    /// <summary>
    /// Enables whichever buttons are assigned; it is called only when the last gauge animation
    /// ends.
    /// </summary>
    private void AliveButton()
    {

        if (m_MapButton != null)
        {
            m_MapButton.interactable = true;
        }

        if (m_CollectionButton != null)
        {
            m_CollectionButton.interactable = true;
        }
    }

    /// <summary>
    /// イベントの採点をします
    /// </summary>
    public void PopUpEventPoint()
    {
        //イベントが無効なら処理しない
        if (!SingletonMonoBehaviour<EventCore>.Instance.m_EventSettingData.eventIsActive)
        {
            return;
        }

        // campaign becomes true only when an event pond is set (nonzero) and that pond's data has
        // the same name as the pond just fished.
        bool campaign = false;

        //指定された池なら
        if (SingletonMonoBehaviour<EventCore>.Instance.m_EventSettingData.eventPond != 0)
        {
            // The asset name is built from the event pond number, so pond 2 is looked up as
            // "PondData2".
            PondData pondData = SingletonMonoBehaviour<PondCore>.Instance.GetPondData("PondData" + SingletonMonoBehaviour<EventCore>.Instance.m_EventSettingData.eventPond);

            //もし、今釣りをしていた池がイベント対象の池なら
            if(pondData.name == SingletonMonoBehaviour<FrickCore>.Instance.m_PondName)
            {
                campaign = true;
            }

        }

        //今釣り獲得したポイントを取得
        int point = SingletonMonoBehaviour<FrickCore>.Instance.m_GetFishPoint;
        string msg = "イベントポイントを獲得しました\n";

        // For the event pond the points are multiplied by ten, so 50 fish points give 500 event
        // points. The message then adds the amount awarded and PlayerCore's new total for the
        // event code.
        if (campaign)
        {
            //イベント補正（倍以外にも使う）
            point *= 10;
            msg += "イベント中！ポイント10倍!\n";

        }

        //ユーザーにイベントポイントを与える
        SingletonMonoBehaviour<PlayerCore>.Instance.AddEventPoint(SingletonMonoBehaviour<EventCore>.Instance.m_EventSettingData.eventCode, point);


        //獲得メッセージ
        SingletonMonoBehaviour<UiCore>.Instance.SystemWindow(msg +point +"\n合計"+ SingletonMonoBehaviour<PlayerCore>.Instance.GetEventPoint(SingletonMonoBehaviour<EventCore>.Instance.m_EventSettingData.eventCode));

    }

    /// <summary>
    /// Saves the water as 0 and deletes the timer for the pond just fished before going Home.
    /// ChangeCollection does the same steps but goes to the collection scene.
    /// </summary>
    public void ChangeScene()
    {

        //池の情報を初期化する
        SingletonMonoBehaviour<PondCore>.Instance.SavePondAmountWater(0,SingletonMonoBehaviour<FrickCore>.Instance.m_PondName);
        SingletonMonoBehaviour<TimeCore>.Instance.DeleatePondTimer(SingletonMonoBehaviour<FrickCore>.Instance.m_PondName);

        SingletonMonoBehaviour<SceneCore>.Instance.PowerChangeScene (SceneCore.SceneType.Home);
    }

    public void ChangeCollection()
    {

        //池の情報を初期化する
        SingletonMonoBehaviour<PondCore>.Instance.SavePondAmountWater(0,SingletonMonoBehaviour<FrickCore>.Instance.m_PondName);
        SingletonMonoBehaviour<TimeCore>.Instance.DeleatePondTimer(SingletonMonoBehaviour<FrickCore>.Instance.m_PondName);

        SingletonMonoBehaviour<SceneCore>.Instance.PowerChangeScene(SceneCore.SceneType.Collection);
    }


    /// <summary>
    /// ランクアップアニメーション スタートアップ
    /// </summary>
    public void StartRankAnimation()
    {
        //ユーザーのランクポイントを取得（ランクアップの時にバグらないように 変更用は別変数にする）
        m_UserRankPoint = m_StartRankPoint = SingletonMonoBehaviour<PlayerCore>.Instance.GetUserRankPoint();
        Debug.Log("UserRankPoint" + m_UserRankPoint);
        // Rank and points are read before AddUserRankPoint below, so both the animation and
        // IsNextRank work from the values before the award.
        m_UserRank = m_StartRank = (int)SingletonMonoBehaviour<PlayerCore>.Instance.GetUserRank();
        // If the earned points reach the next rank's requirement, the first run fills the gauge
        // from its current ratio to full in intermediate mode and m_IsRankEffect is set. Otherwise
        // a single final run goes straight to the new ratio.
        Debug.Log("UserRank" + m_UserRank);

        //ユーザーにランクポイントを即時追加させる
        SingletonMonoBehaviour<PlayerCore>.Instance.AddUserRankPoint(SingletonMonoBehaviour<FrickCore>.Instance.m_GetFishPoint);

        //サウンドを鳴らす
        SingletonMonoBehaviour<SoundVoiceManager>.Instance.PlayBgm("21Rescure_ResultGauge");

        //１ランクアップさせたときに　総ポイント >= 次ランクのポイント　なら
        if (IsNextRank(m_UserRankPoint, m_UserRank))
        {


            //取得したランクポイント値　＋　ユーザーのランクポイント　がもしかしたら次のランクのポイントを上回ってしまうので、
            //それをチェックして、ある場合は１回ランク１ゲージアニメをしたあと、もう１回ゲージアニメーションをしたいので、それをアクションで設定する
            //渡すアクションは使っていない
            StartCoroutine(RankUpAnimation(
                (float)(m_UserRankPoint / SingletonMonoBehaviour<PlayerCore>.Instance.NextNeedRankPoint(m_UserRank))
                ,1
                , true));

                //ランクが変わるので、エフェクトのフラグを立てる
                m_IsRankEffect = true;

        }
        else
        {
            // Without a rank-up the gauge moves once from the old ratio to the new one. For
            // example, 200 points out of 500 plus 150 earned moves it from 0.4 to 0.7.
            StartCoroutine(RankUpAnimation(
                //開始は加算前のゲージ
                (float)(m_UserRankPoint / SingletonMonoBehaviour<PlayerCore>.Instance.NextNeedRankPoint(m_UserRank))
                //ゴールは　近似値
                , (float)((m_UserRankPoint + SingletonMonoBehaviour<FrickCore>.Instance.m_GetFishPoint) / SingletonMonoBehaviour<PlayerCore>.Instance.NextNeedRankPoint(m_UserRank))
                ,false
                ));
        }


    }

    //次のランクへ上がるかどうか
    private bool IsNextRank(double _point,int _rank)
    {
        //足したユーザーのランクポイント　と　ヤバかったら次のランクのポイントに比較して、範囲外ならランクアップします
        if (_point + SingletonMonoBehaviour<FrickCore>.Instance.m_GetFishPoint >= SingletonMonoBehaviour<PlayerCore>.Instance.NextNeedRankPoint(_rank))
        {
            // This adds the session's fish points itself, so callers pass the total from before
            // the award. For example, 420 + 100 against a requirement of 500 returns true.
            return true;
        }

        return false;
    }

    //ランクアップアニメーション メイン
    IEnumerator RankUpAnimation(float _now, float _target, bool _isNext ,UnityAction _action = null)
    {

        float timer = 0;
        // An intermediate run (_isNext) ends at a full gauge and leads into the next rank; it
        // lasts 0.5 s instead of the final run's 1 s.
        float time = 1f;
        float userrankpoint = 0;

        //2回目以降は早くする
        if (_isNext) {
            time = 0.5f;
        }

        while (timer < time) {

            //ゲージ総量から何％にするかを割り出す
            timer += Time.deltaTime;
            // SmoothStep eases the fill between _now and _target as timer/time goes from 0 to 1.
            m_RankGauge.fillAmount = Mathf.SmoothStep (_now, _target, timer / time);

            // Intermediate runs count the shown points up to the current requirement. The final
            // run eases toward the start points plus the earned points, using the raw timer as its
            // fraction.
            if (_isNext) {
                //１回の場合は、Pointの表記にも徐々に上がったものとして表示させる
                userrankpoint = Mathf.SmoothStep ((float)m_UserRankPoint, (float)SingletonMonoBehaviour<PlayerCore>.Instance.NextNeedRankPoint (m_UserRank), timer / time);
            } else {

                //２回目以降は足してもOK
                userrankpoint = Mathf.SmoothStep ((float)m_UserRankPoint, (float)(m_StartRankPoint + SingletonMonoBehaviour<FrickCore>.Instance.m_GetFishPoint), timer);
            }

            //Pointの表記
            m_UserRankAt.text = "RANK" + (m_UserRank + 1) + "まであと " + (SingletonMonoBehaviour<PlayerCore>.Instance.NextNeedRankPoint(m_UserRank) - userrankpoint).ToString("N0");

            // When the time is up, a final run stops here. With a rank change it hands off to
            // ResultRankUp, whose EndRank later scores the event points; without one it scores
            // them directly. Both paths stop the BGM and enable the buttons.
            yield return null;
        }

        //最後の演出でランクが変わっていたら
        if (!_isNext && m_IsRankEffect) {

            //ランクアップ演出を表示させて、
            ResultRankUp.main.SetRank (m_StartRank, m_UserRank, SingletonMonoBehaviour<PlayerCore>.Instance.GetUserRankTitle (m_UserRank), SingletonMonoBehaviour<PlayerCore>.Instance.GetMetalSprite (m_UserRank));

            //ランクアップを終えているユーザー
            SingletonMonoBehaviour<ActionLogCore>.Instance.LatestAction("FrickResultRank");

            //釣りサウンドを終わらせる
            SingletonMonoBehaviour<SoundVoiceManager>.Instance.StopBgm();

            //ボタンが操作出来るようにする
            AliveButton();

            //コルーチン終了
            yield break;//演出へ移動して、ResultRankUpクラスのEndRankで決定する
        } else if (!_isNext) {

            //イベント補正をする
            PopUpEventPoint ();

            //釣りサウンドを終わらせる
            SingletonMonoBehaviour<SoundVoiceManager>.Instance.StopBgm();

            //ボタンが操作出来るようにする
            AliveButton();

            //コルーチン終了
            yield break;

        }

        // After an intermediate run, the moving point value becomes the requirement of the rank
        // just crossed, and the rank goes up by one.
        m_UserRankPoint = SingletonMonoBehaviour<PlayerCore>.Instance.NextNeedRankPoint(m_UserRank);
        m_UserRank++;
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("22Rescure_ResultGaugeRankUp");
        // The check uses the original snapshot points, not the moving value. So 420 + 700 = 1120
        // against a requirement of 1000 runs another full gauge, while against 1200 it does not.
        if (IsNextRank(m_StartRankPoint, m_UserRank))
        {
            StartCoroutine(RankUpAnimation(
                0,
                1, 
                true));

        }
        else
        {
            // The final run starts from an empty gauge and ends at the total divided by the new
            // rank's requirement, for example 1120 / 1200 ≈ 0.93.
            StartCoroutine(RankUpAnimation(
                0,
                (float)((m_StartRankPoint + SingletonMonoBehaviour<FrickCore>.Instance.m_GetFishPoint) / SingletonMonoBehaviour<PlayerCore>.Instance.NextNeedRankPoint(m_UserRank)),
                false));
        }

    }


}
