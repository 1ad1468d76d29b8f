/*
 * Creates a pop: each Scale call snaps the object to 1.5 times its size and shrinks it back to 1
 * over half a second. A call during the pop restarts it from 1.5.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GetSizeScale : MonoBehaviour {
    public static GetSizeScale main;
    private Coroutine m_ScaleCoroutine;

    private void Awake()
    {
        main = this;
    }

    public void Scale()
    {
        if (m_ScaleCoroutine != null)
        {
            StopCoroutine(m_ScaleCoroutine);
        }
        m_ScaleCoroutine=StartCoroutine(ScaleCoroutine());
    }

    private IEnumerator ScaleCoroutine()
    {
        float timer = 0;
        float time = 0.5f;
        Vector3 initScale = new Vector3(1.5f, 1.5f, 1.5f);//スケール開始サイズ
        Vector3 targetScale = new Vector3(1, 1, 1);//ターゲットのスケール
        transform.localScale = initScale;//スケールを更新
        while (timer<time)
        {
            timer += Time.deltaTime;
            // timer / time runs from 0 to 1 over 0.5 s. For example, at 0.25 s the scale is 1.25
            // on each axis.
            transform.localScale = Vector3.Lerp(initScale, targetScale, timer / time);
            yield return null;
        }
        transform.localScale = targetScale;
        m_ScaleCoroutine = null;
    }
}
