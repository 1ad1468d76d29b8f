using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Message popup with yes and no buttons. Each button runs the actions added for it, then closes
/// the window; with no action added a button only closes it.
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
    if (m_YesAction != null) {
      m_YesAction();
    }
    Quit();
  }

  /// <summary>
  /// いいえボタン
  /// </summary>
  public void PushNo() {
    if (m_NoAction != null) {
      m_NoAction();
    }
    Quit();
  }
}
