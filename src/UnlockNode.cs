/*
 * Shows one condition line set by UnlockContent.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnlockNode : MonoBehaviour
{
    [SerializeField] Text m_UnlockText;

    public void SetUnlockText(string _info)
    {
        m_UnlockText.text = _info;
    }
}
