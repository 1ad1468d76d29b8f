using UnityEngine;

/// <summary>
/// System popup created by UiCore. Closing it destroys the window object, which lets UiCore open
/// the next one.
/// </summary>
public class PopUpWindow : MonoBehaviour {

  /// <summary>
  /// ウィンドウを閉じる
  /// </summary>
  public void Quit() {
    Destroy(gameObject);
  }
}
