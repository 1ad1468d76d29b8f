/*
 * One unlock-condition row: shows its text and shows the check mark only when the condition is
 * met.
 */
using UnityEngine;
using UnityEngine.UI;

public class LockNode : MonoBehaviour {

    [SerializeField]
    private Text m_LockText = null;
    [SerializeField]
    private GameObject m_CheckMark = null;

    public void SetLockText(string _info,bool _lock)
    {
        m_LockText.text = _info;
        m_CheckMark.SetActive(_lock);
    }
}
