/*
 * Owns the UI canvas and opens system windows by instantiating the m_SystemWindowObject prefab
 * under its own transform. The three SystemWindow overloads differ only in which callbacks they
 * pass to the NormalPopUpWindow component: separate yes and no actions, one action for both, or
 * none. m_PlayWindow holds the open window and blocks any further SystemWindow call until that
 * object is destroyed. Opening a window also asks AdCore to show its banner, and each scene load
 * rebinds the canvas to that scene's main camera.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class UiCore : SingletonMonoBehaviour<UiCore> {

  public enum UiType {
    NormalPopUp,
    ItemWindow,
  }

  public GameObject m_SystemWindowObject;

  public Canvas m_canvas;
  private GameObject m_PlayWindow;

  /// <summary>
  /// 初期化
  /// </summary>
  protected override void Init() {
    SceneManager.sceneLoaded += OnSceneLoaded;
    m_canvas = GetComponent<Canvas>();
  }

  private void OnSceneLoaded(Scene scene, LoadSceneMode mode) {
    if (m_canvas != null) {
      // Camera.main is looked up again on every load so the canvas follows the camera of the scene
      // just loaded; without a Canvas component the handler does nothing.
      m_canvas.worldCamera = Camera.main;
    }
  }

  /// <summary>
  /// 広告を表示する
  /// </summary>
  public void ShowAdBanner() {
    // Both banner methods do nothing when no AdCore instance exists.
    if (SingletonMonoBehaviour<AdCore>.Instance != null) {
      SingletonMonoBehaviour<AdCore>.Instance.ShowBanner();
    }
  }

  /// <summary>
  /// 広告を隠す
  /// </summary>
  public void HideAdBanner() {
    if (SingletonMonoBehaviour<AdCore>.Instance != null) {
      SingletonMonoBehaviour<AdCore>.Instance.HideBanner();
    }
  }

  /// <summary>
  /// ウィンドウオブジェクトの閉じる処理を呼ぶ
  /// </summary>
  public void QuitWindow() {
    // Requires an open window. With m_PlayWindow null, or its object already destroyed, this call
    // throws.
    m_PlayWindow.GetComponent<PopUpWindow>().Quit();
  }

  /// <summary>
  /// Creates the same prefab as SystemWindow but skips the one-window check and sets no message or
  /// callbacks; the new object replaces m_PlayWindow.
  /// </summary>
  public void PopUpWindow(UiType _type) {
    GameObject go = Instantiate(m_SystemWindowObject, Vector3.zero, Quaternion.identity);
    go.transform.SetParent(transform);
    // SetParent keeps world scale by default, so the local scale is reset to one after parenting.
    go.transform.localScale = Vector3.one;
    go.transform.position = Vector3.zero;

    m_PlayWindow = go;
  }

  #region システムウィンドウの生成

  /// <summary>
  /// 2択のウィンドウを開く
  /// </summary>
  /// <param name="_message"></param>
  /// <param name="_action"></param>
  /// <param name="_action2"></param>
  public void SystemWindow(string _message, UnityAction _action, UnityAction _action2) {
    // Unity's overloaded null check turns true once the previous window's GameObject is destroyed,
    // so this guard allows only one open window at a time. A blocked call returns without showing
    // anything, and its callbacks never run.
    if (m_PlayWindow != null) {
      Debug.Log("既に動いるポップアップがあります");
      return;
    }
    GameObject go = Instantiate(m_SystemWindowObject, Vector3.zero, Quaternion.identity);
    go.transform.SetParent(transform);
    go.transform.localScale = Vector3.one;
    go.transform.position = Vector3.zero;

    m_PlayWindow = go;
    NormalPopUpWindow window = go.GetComponent<NormalPopUpWindow>();
    window.AddYesEvent(_action);
    window.AddNoEvent(_action2);
    window.SetMessage(_message);

    SingletonMonoBehaviour<UiCore>.Instance.ShowAdBanner();
  }

  /// <summary>
  /// 1択のウィンドウを開く
  /// </summary>
  /// <param name="_message"></param>
  /// <param name="_action"></param>
  public void SystemWindow(string _message, UnityAction _action) {
    if (m_PlayWindow != null) {
      Debug.Log("既に動いるポップアップがあります");
      return;
    }
    GameObject go = Instantiate(m_SystemWindowObject, Vector3.zero, Quaternion.identity);
    go.transform.SetParent(transform);
    go.transform.localScale = Vector3.one;
    // This overload centres the window with localPosition, while the other two set the world
    // position to the origin.
    go.transform.localPosition = Vector3.zero;

    m_PlayWindow = go;
    NormalPopUpWindow window = go.GetComponent<NormalPopUpWindow>();
    window.AddYesEvent(_action);
    // The same action is registered for both yes and no, so either choice runs it.
    window.AddNoEvent(_action);
    window.SetMessage(_message);

    SingletonMonoBehaviour<UiCore>.Instance.ShowAdBanner();
  }

  /// <summary>
  /// 通常のウィンドウを開く
  /// </summary>
  /// <param name="_message"></param>
  public void SystemWindow(string _message) {
    if (m_PlayWindow != null) {
      Debug.Log("既に動いるポップアップがあります");
      return;
    }
    GameObject go = Instantiate(m_SystemWindowObject, Vector3.zero, Quaternion.identity);
    go.transform.SetParent(transform);
    go.transform.localScale = Vector3.one;
    go.transform.position = Vector3.zero;

    m_PlayWindow = go;
    NormalPopUpWindow window = go.GetComponent<NormalPopUpWindow>();
    // Only the message is set; no yes or no action is registered.
    window.SetMessage(_message);

    SingletonMonoBehaviour<UiCore>.Instance.ShowAdBanner();
  }

  #endregion
}
