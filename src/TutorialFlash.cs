/*
 * Fires the animator's IsPlay trigger and reports "PondFlash" to ActionLogCore, the string a
 * tutorial task's taskLog can match.
 */
using UnityEngine;

public class TutorialFlash : MonoBehaviour
{
    public static TutorialFlash main;
    private Animator m_Anim;

    private void Awake()
    {
        m_Anim = GetComponent<Animator>();
    }

    public void IsPlay()
    {
        m_Anim.SetTrigger("IsPlay");
    }

    public void FlashLog()
    {
        SingletonMonoBehaviour<ActionLogCore>.Instance.LatestAction("PondFlash");
    }
}
