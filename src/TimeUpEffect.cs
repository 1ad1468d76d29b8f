/*
 * Shows a countdown number that grows from zero to full size over a quarter second. CountStart
 * replaces any scaling already running, and Init hides the text, empties it and resets its scale.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TimeUpEffect : MonoBehaviour
{
    public static TimeUpEffect main;
    [SerializeField] private Text m_TimeUpText;
    private Coroutine m_TimeUpCoroutine;

    private void Awake()
    {
        main = this;
    }

    /// <summary>
    /// 指定した秒数からカウントを開始。
    /// </summary>
    /// <param name="_count">表示するカウント</param>
    public void CountStart(int _count)
    {
        // Stopping the previous coroutine keeps two counts from scaling the same text at once.
        if (m_TimeUpCoroutine!=null)
        {
            StopCoroutine(m_TimeUpCoroutine);
        }
        m_TimeUpCoroutine=StartCoroutine(CountCorotine(_count));
    }
    public void Init()
    {
        m_TimeUpText.gameObject.SetActive(false);
        m_TimeUpText.text =string.Empty;
        m_TimeUpText.gameObject.transform.localScale = Vector3.one;
    }
    private IEnumerator CountCorotine(int _count)
    {
        m_TimeUpText.gameObject.SetActive(true);
        m_TimeUpText.text = _count.ToString();
        float timer = 0;
        float time = 0.25f;
        while (timer<time)
        {
            timer += Time.deltaTime;
            // Lerp clamps its fraction, so the frame that passes 0.25 s sets the scale to exactly
            // 1.
            m_TimeUpText.gameObject.transform.localScale=Vector3.Lerp(Vector3.zero, Vector3.one, timer / time);
            yield return null;
        }
        m_TimeUpCoroutine = null;
    }
}
