/*
 * Toggles a debug panel: Awake hides it, SwitchWindow flips its visibility on each call, and
 * AllDeleate hides both the panel and the debug button.
 */
using UnityEngine;

public class DebugWindow : MonoBehaviour {
  [SerializeField]
  GameObject m_DebugWindow;
  [SerializeField]
  GameObject m_DebugButton;
  bool m_IsDebug;

  void Awake() {
    m_IsDebug = false;
    m_DebugWindow.SetActive(m_IsDebug);
  }

  public void SwitchWindow() {
    m_IsDebug = !m_IsDebug;
    m_DebugWindow.SetActive(m_IsDebug);
  }

  public void AllDeleate() {
    m_DebugWindow.SetActive(false);
    m_DebugButton.SetActive(false);
  }



}
