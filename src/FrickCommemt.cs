/*
 * Types out a comment one character at a time in a text box and ignores new comments while one is
 * still showing.
 */
using System.Collections;
using UnityEngine.UI;
using UnityEngine;

public class FrickCommemt : MonoBehaviour
{
    public Text m_CommentFlame;
    [SerializeField] private float m_CommentInterval;
    Coroutine m_CommentCoroutine = null;

    private void Awake()
    {
        Reset();
    }

    private void Reset()
    {
        m_CommentCoroutine = null;
        m_CommentFlame.text = string.Empty;
    }

    public void CommentPlay(string _comment) 
    {
        // A non-null coroutine handle marks a comment in progress.
        if (m_CommentCoroutine != null) { return; }

        Reset();
        m_CommentCoroutine = StartCoroutine(CommentCoroutine(_comment));
    }

    private IEnumerator CommentCoroutine(string _comment) 
    {
        float timer = 0.0f;

        int commentcount = 1;

        // Example: "abc" with a 0.1 s interval shows "a", then "ab" after 0.1 s, then "abc" after
        // 0.2 s, and leaves the loop after another 0.1 s. An empty string skips the loop.
        while (_comment.Length >= commentcount) 
        {
            m_CommentFlame.text = _comment.Substring(0, commentcount);
            timer += Time.deltaTime;

            if(timer >= m_CommentInterval) 
            {
                timer = 0; 
                commentcount += 1;
            }
            yield return null;
        }
        m_CommentFlame.text = _comment.Substring(0, _comment.Length);
        // The full text stays for 1 s before new comments are accepted, and it is cleared only by
        // the next CommentPlay.
        yield return new WaitForSeconds(1.0f);
        m_CommentCoroutine = null;
    }
}
