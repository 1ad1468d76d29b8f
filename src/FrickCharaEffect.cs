/*
 * Floating "FP" point text used as a pooled effect. PlayEffect places it and runs a two-phase
 * tween, and the points are added to FrickManager only when the tween ends. Reset parks the object
 * off screen at zero scale and marks it idle so the pool can reuse it.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections;

public class FrickCharaEffect : MonoBehaviour
{
    private Text m_CharaEffect = default;
    private bool m_IsPlaying = default;

    private void Awake()
    {
        m_CharaEffect = GetComponent<Text>();
        Reset();
    }

    public void PlayEffect(int _point,Vector3 _pos) 
    {
        m_CharaEffect.text = _point + "FP";
        transform.position = _pos;
        StartCoroutine(EffectCoroutine(_point));
    }

    public bool GetIsPlaying() 
    { 
        return m_IsPlaying;
    }

    private void Reset()
    {
        m_CharaEffect.text = string.Empty;
        m_IsPlaying = false;
        // Parked far away and scaled to zero while idle.
        transform.position = new Vector3(1000, 1000, 0);
        transform.localScale = new Vector3(0, 0, 0);
    }

    private IEnumerator EffectCoroutine(int _point) 
    {
        // Set before the first yield, so the pool sees the effect as busy as soon as PlayEffect
        // returns.
        m_IsPlaying = true;
        float timer = 0.0f;
        float time = 0.5f;

        Vector3 initSize = new Vector3( 0.01f, 0.01f, 1.00f);
        Vector3 targetSize = new Vector3(0.015f, 0.015f, 1.00f);

        Vector3 initPos = transform.position;
        // First phase: over 0.5 s the text grows from 0.01 to 0.015 scale and rises 2 units.
        Vector3 targetPos = new Vector3(transform.position.x, transform.position.y + 2, transform.position.z);

        while (timer < time) 
        {
            timer += Time.deltaTime;
            // Vector3.Lerp clamps t, so overshooting the time on the last frame does no harm.
            transform.localScale = Vector3.Lerp(initSize, targetSize, timer / time);
            transform.position = Vector3.Lerp(initPos, targetPos, timer / time);
            yield return null;
        }

        timer = 0;

        // Second phase shrinks smoothly from the grown size.
        initSize = transform.localScale;
        targetSize = new Vector3(0.00f, 0.00f, 1.00f);

        initPos = transform.position;
        // The second phase moves towards a fixed point, wherever the text started.
        targetPos = new Vector3(0, 3, 1);

        while (timer < time)
        {
            timer += Time.deltaTime;
            transform.localScale = Vector3.Lerp(initSize, targetSize, timer / time);
            transform.position = Vector3.Lerp(initPos, targetPos, timer / time);
            yield return null;
        }

        // Snaps to the exact targets in case the last frame stopped short.
        transform.localScale = targetSize;
        transform.position = targetPos;

        // Points are credited only after the animation, and then the object returns to the pool.
        FrickManager.main.AddFishPoint(_point);
        Reset();
    }
}
