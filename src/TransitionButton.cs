/*
 * Forwards scene changes from UI buttons to SceneCore. When m_InitGet is set, it also binds its
 * Canvas to the new main camera after every scene load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

//シーンの読み込みに使用するボタン機能
public class TransitionButton : MonoBehaviour
{
    #region 初期取得
    /// <summary>
    /// Opt-in: only then is the canvas cached and the sceneLoaded handler added.
    /// </summary>
    [SerializeField] private bool m_InitGet = false;
    private Canvas m_canvas;

    /// <summary>
    /// The sceneLoaded handler is removed again in OnDestroy.
    /// </summary>
    private void Awake()
    {
        // Without the flag, m_canvas stays null and OnSceneLoaded never runs.
        if (!m_InitGet)
        {
            return;
        }

        //キャンバスを取得
        m_canvas = GetComponent<Canvas>();

        //イベント登録
        UnityEngine.SceneManagement.SceneManager.sceneLoaded += OnSceneLoaded;
    }

    //イベント解除
    private void OnDestroy()
    {
        // Runs whether or not the handler was added; removing a handler that was never added does
        // nothing.
        UnityEngine.SceneManagement.SceneManager.sceneLoaded -= OnSceneLoaded;
    }


    //シーン移行後に呼ばれる
    private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        //null判定
        if (m_canvas != null)
        {
            //カメラを合わせる
            m_canvas.worldCamera = Camera.main;
        }
    }
    #endregion

    #region シーンチェンジ
    //シーンチェンジ
    [EnumAction(typeof(SceneCore.SceneType))]
    public void ChangeScene(int _load)
    {
        // The int is the SceneType value chosen on the button.
        SceneCore.Instance.ChangeScene(_load);
    }

    //シーンのバック
    public void BackScene()
    {
        SceneCore.Instance.BackScene();
    }
    #endregion
}
