/*
 * Plays a queue of three-line text pop-ups one after another on a randomly chosen animator, with a
 * voice clip named by the top line. SetAnimation adds an entry and starts the coroutine if nothing
 * is playing. Each run shows its entry for 3 s, removes the head of the queue and calls
 * NextAnimation, which either starts the next entry or clears the playing state.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine.UI;
using UnityEngine;


public class FrickCharAnimation : MonoBehaviour
{
    public static FrickCharAnimation main;
    public List<Animator> m_CharAnimations = new List<Animator>();
    public Text m_Top = default;
    public Text m_Middle = default;
    public Text m_Bottom = default;

    /// <summary>
    /// Index of the animator used by the current pop-up; CancelAnim relies on it.
    /// </summary>
    private int m_CharAnimationNumber = default;

    private struct CharAnimInfo
    {
        public string top;
        public string middle;
        public string bottom;

        public CharAnimInfo(string _top,string _middle,string _bottom) 
        {
            top = _top;
            middle = _middle;
            bottom = _bottom;
        }
    }

    /// <summary>
    /// The head of the list is always the entry on screen, so a run removes index 0 when it is
    /// done.
    /// </summary>
    private List<CharAnimInfo> m_CharAnimList = new List<CharAnimInfo>();

    Coroutine m_CharAnimCoroutine = null;
    bool m_IsPlay = false;

    private void Awake()
    {
        main = this;
        Reset();
    }

    private void Reset()
    {
        m_IsPlay = false;
        m_CharAnimList.Clear();
        m_CharAnimCoroutine = null;
    }

    public void SetAnimation(string _top,string _mid,string _bottom)
    {
        // Duplicates are judged by the middle text only, and this includes the entry currently
        // showing.
        for (int i = 0; i < m_CharAnimList.Count; i++)
        {
            if (m_CharAnimList[i].middle == _mid) { return; }
        }
        m_CharAnimList.Add(new CharAnimInfo(_top, _mid, _bottom));

        if (m_IsPlay==false) 
        {
            m_IsPlay = true;
            m_CharAnimCoroutine = StartCoroutine(PlayAnimation(_top,_mid,_bottom));
        }
    }


    private IEnumerator PlayAnimation(string _top, string _mid, string _bottom)
    {
        // Waits one frame before showing.
        yield return null;

        // m_CharAnimations must not be empty.
        m_CharAnimationNumber = Random.Range(0, m_CharAnimations.Count);

        SingletonMonoBehaviour<SoundVoiceManager>.Instance.PlaySe(_top);

        Color textColor = Color.white;
        // The bottom string "red" colours the middle text red; anything else leaves it white.
        if (_bottom == "red") {textColor = new Color(1.0f, 0.0f, 0.0f, 1.0f);}

        m_Middle.color = textColor;

        m_Top.text = _top;
        m_Middle.text = _mid;
        m_Bottom.text = _bottom;
        m_CharAnimations[m_CharAnimationNumber].SetBool("IsPlay", true);
        yield return new WaitForSeconds(3.0f);
        m_CharAnimations[m_CharAnimationNumber].SetBool("IsPlay", false);
        // A short gap after closing before the queue advances.
        yield return new WaitForSeconds(0.1f);
        m_CharAnimList.RemoveAt(0);
        NextAnimation();
    }

    public void CancelAnim() 
    { 
        // Only closes the animator early; the coroutine still waits out its 3 s before advancing.
        m_CharAnimations[m_CharAnimationNumber].SetBool("IsPlay", false);
    }

    public void NextAnimation()
    {
        if (m_CharAnimList.Count <= 0) 
        { 
            // This is called from inside the running coroutine, so it stops the current run and
            // marks the queue idle, letting the next SetAnimation start a new one.
            StopCoroutine(m_CharAnimCoroutine);
            m_CharAnimCoroutine = null;
            m_IsPlay = false;
            return;
        }
        else 
        {
            // Replaces the running coroutine with one for the new head.
            StopCoroutine(m_CharAnimCoroutine);
            m_CharAnimCoroutine = StartCoroutine(PlayAnimation(m_CharAnimList[0].top, m_CharAnimList[0].middle, m_CharAnimList[0].bottom));
        }
    }
}
