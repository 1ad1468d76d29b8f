/*
 * Shows the pond name by fading a panel and text in, holding them, then fading them out. Awake
 * hides both and starts the sequence at once, and pressing J starts it again. The text's blur
 * follows the fade, full at alpha 0 and none at alpha 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class PondNameUIController : MonoBehaviour
{
    //プロパティ
    [SerializeField] Image m_panel;
    [SerializeField] PondNameText m_text;
    [SerializeField] float m_fadeTime = 1.0f;
    [SerializeField] float m_displayTime = 1.0f;
    bool m_displayEnd;
    [SerializeField] UnityEvent m_fadeOut;


    /// <summary>
    /// オブジェクト有効化で実行
    /// </summary>
    void Awake()
    {
        SetAlpha(0.0f);
        DisplayName();
    }

    /// <summary>
    /// 更新
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.J) == true)
        {
            DisplayName();
        }
    }

    /// <summary>
    /// 移動メソッド
    /// </summary>
    /// <param name="_dir"></param>
    /// <param name="_velocity"></param>
    void Move(Vector2 _dir, float _velocity)
    {
        m_panel.rectTransform.Translate(_dir * _velocity * Time.deltaTime);
    }

    /// <summary>
    /// The panel and the text always get the same alpha.
    /// </summary>
    void SetAlpha(float _alpha)
    {
        var color = m_panel.color;
        color.a = _alpha;
        m_panel.color = color;
        m_text.SetAlpha(_alpha);
    }

    /// <summary>
    /// 池の名前を表示させる
    /// </summary>
    public void DisplayName()
    {
        StartCoroutine(FadeIn(m_fadeTime,m_displayTime));
    }

    IEnumerator FadeIn(float _speed,float _waitTime)
    {
        float alpha = 0.0f;

        while (true)
        {
            // _speed is the fade duration in seconds. With 1.0 at 60 frames per second, alpha
            // rises about 0.017 per frame and reaches 1 after roughly 60 frames.
            alpha += Time.deltaTime / _speed;
            SetAlpha(alpha);
            m_text.Blur(1.0f - alpha);

            if (alpha >= 1.0f)
            {
                // Clamps the overshoot before the hold starts.
                SetAlpha(1.0f);
                yield return new WaitForSeconds(_waitTime);

                // Listeners fire when the hold ends, just before the fade-out starts.
                m_fadeOut.Invoke();

                // Yielding on the nested coroutine keeps FadeIn running until the fade-out
                // finishes.
                yield return StartCoroutine(FadeOut(_speed));

                yield break;
            }

            yield return null;
        }
    }

    IEnumerator FadeOut(float _speed)
    {
        float alpha = 1.0f;

        while(true)
        {
            alpha -= Time.deltaTime / _speed;
            SetAlpha(alpha);
            m_text.Blur(1.0f - alpha);

            if (alpha <= 0.0f)
            {
                SetAlpha(0.0f);
                yield break;
            }

            yield return null;
        }
    }
}
