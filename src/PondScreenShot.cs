/*
 * Captures a screenshot of the pond view in a coroutine. It hides the listed camera objects, asks
 * DiaryCore whether another image may be stored under the current pond name, and takes the path
 * from it. It then records the date and pond name on DiaryCore, captures, and polls for the file
 * before restoring the cameras and showing the preview. m_ScreenShotCoroutine is the only guard
 * against overlapping captures, and it is cleared on both the refusal path and the completion
 * path.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;

//池のスクリーンショットをするクラス
public class PondScreenShot : MonoBehaviour
{

    //池の情報
    [SerializeField]
    public Pond m_PondInfo;

    //スクリーンショットを撮りたくないカメラ達
    [SerializeField]
    public List<GameObject> cameraObjects;

    /// <summary>
    /// This preview object is switched on after a capture completes and is never switched off in
    /// this class.
    /// </summary>
    [SerializeField]
    private GameObject m_PhotoPreviewObject;


    //撮影時のコルーチン参照用
    private Coroutine m_ScreenShotCoroutine;

    //撮影をスタートする
    public void StartScreenShot ()
    {
        //撮影が既にされていなければ
        if (m_ScreenShotCoroutine == null) {

            //ScreenShotを開始する
            m_ScreenShotCoroutine = StartCoroutine (ScreenShot ());
        }
    }

    //スクリーンショットを取得 撮影してPhotoCoreに保存する
    private IEnumerator ScreenShot ()
    {

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySe ("46Album_Shutter");

        //パス変数
        string ScreenShotImagePath = string.Empty;

        //スクリーンショットを撮ったら自動的にオフになるカメラオブジェクトたち
        foreach (GameObject camObj in cameraObjects) {
            // The cameras are hidden before the one-frame wait, so the frame that gets captured is
            // rendered without them.
            camObj.SetActive (false);
        }

        //１フレーム待つ
        yield return null;

        //現在の池の名前を取得
        string pondName = m_PondInfo.m_PondName.text;

        //写真を保存する
        if (SingletonMonoBehaviour<DiaryCore>.Instance.IsSaveImagePath (pondName)) {

            //Pathの保存
            ScreenShotImagePath = SingletonMonoBehaviour<DiaryCore>.Instance.m_SetImagePath;

        } else {
            Debug.Log ("もう写真を保存することができません");

            //カメラオブジェクトを戻す
            foreach (GameObject camObj in cameraObjects) {
                camObj.SetActive (true);
            }
            // Clearing the handle here is what lets StartScreenShot run again after a refused
            // save.
            m_ScreenShotCoroutine = null;
            yield break;
        }

        //日付を設定
        SingletonMonoBehaviour<DiaryCore>.Instance.m_SetDateTime = System.DateTime.Now;

        //池の名前を設定
        SingletonMonoBehaviour<DiaryCore>.Instance.m_SetImagePondName = pondName;

        //池のスクリーンショットを撮る
        Application.CaptureScreenshot (ScreenShotImagePath);
        Debug.Log (ScreenShotImagePath + "へ保存しました");

        //フルパスを計算
        ScreenShotImagePath = Application.persistentDataPath + "/" + ScreenShotImagePath;

        //最大で２秒途切れ途切れに待つ
        float latency = 0f;
        float latencyLimit = 2f;
        // Polls once per frame, adding that frame's deltaTime, until the file exists or about 2
        // seconds have passed. A timeout does not abort, and the cameras are restored anyway.
        while (latency < latencyLimit) {

            //ファイルをチェック
            if (File.Exists (ScreenShotImagePath)) {

                break;

            } else {

                //時間を増やす
                latency += Time.deltaTime;

                //フレームを中断する
                yield return null;

            }
        }



        //スクリーンショットを撮ったら自動的にオンになるカメラオブジェクトたち
        yield return new WaitForSeconds (1);
        // A fixed one-second wait runs after polling and before the cameras come back, whether or
        // not the file appeared.
        foreach (GameObject camObj in cameraObjects) {
            camObj.SetActive (true);
        }

        //写真を表示
        m_PhotoPreviewObject.SetActive (true);

        //なしの状態へ戻す
        m_ScreenShotCoroutine = null;
    }
}
