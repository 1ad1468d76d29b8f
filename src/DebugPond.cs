/*
 * Switches which serialized object is active: Start turns on the entry at the stored index, which
 * is 0 unless changed, and SelectActive hides every entry before showing index _i.
 */
using UnityEngine;

public class DebugPond : MonoBehaviour {
  [SerializeField]
  GameObject[] m_SwitchObject;
  int m_SelectObjectNumber;

  // Start is called before the first frame update
  void Start() {
    m_SwitchObject[m_SelectObjectNumber].SetActive(true);
  }

  public void SelectActive(int _i) {
    m_SelectObjectNumber = _i;

    // Every entry is hidden first, so only the chosen one stays visible afterwards.
    foreach(GameObject g in m_SwitchObject) {
      g.SetActive(false);
    }

    m_SwitchObject[m_SelectObjectNumber].SetActive(true);
  }
}
