using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Message popup with yes and no buttons. Each button closes the window, then runs the actions
/// added for it on the next frame, once the window is gone, so that an action can open the next
/// window; with no action added a button only closes it.
/// </summary>
public class NormalPopUpWindow : PopUpWindow {

  [SerializeField]
  private Text m_Message;

  private UnityAction m_YesAction;
  private UnityAction m_NoAction;

  public void AddYesEvent(UnityAction _action) {
    m_YesAction += _action;
  }

  public void AddNoEvent(UnityAction _action) {
    m_NoAction += _action;
  }

  /// <summary>
  /// メッセージを表示する
  /// </summary>
  /// <param name="_message"></param>
  public void SetMessage(string _message) {
    m_Message.text = _message;
  }

  /// <summary>
  /// はいボタン
  /// </summary>
  public void PushYes() {
    Quit();
    SingletonMonoBehaviour<UiCore>.Instance.StartCoroutine(RunAfterQuit(m_YesAction));
  }

  /// <summary>
  /// いいえボタン
  /// </summary>
  public void PushNo() {
    Quit();
    SingletonMonoBehaviour<UiCore>.Instance.StartCoroutine(RunAfterQuit(m_NoAction));
  }

  /// <summary>
  /// ウィンドウが消えた次のフレームで処理を呼ぶ
  /// </summary>
  /// <param name="_action"></param>
  private IEnumerator RunAfterQuit(UnityAction _action) {
    yield return null;
    if (_action != null) {
      _action();
    }
  }
}
