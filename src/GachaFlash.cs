/*
 * Holds one pending callback: SetAction stores it and fires the Animator's IsPlay trigger, and
 * PlayAction runs it once and then clears it, so a repeated PlayAction does nothing.
 */
using UnityEngine;
using UnityEngine.Events;

public class GachaFlash : MonoBehaviour
{
    public static GachaFlash main;
    private UnityAction m_Action;
    private Animator m_Anim;

    private void Awake()
    {
        main = this;
        m_Anim = GetComponent<Animator>();
    }

    public void SetAction(UnityAction _action)
    {
        m_Action = _action;
        m_Anim.SetTrigger("IsPlay");
    }

    public void PlayAction()
    {
        if (m_Action!=null)
        {
            m_Action();
            m_Action = null;
        }
    }
}
