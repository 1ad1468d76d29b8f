/*
 * Animates a fish head's breathing. On each Animation call a random interval counts down; when it
 * ends, one breath runs as a coroutine. A breath either scales toward a maximum scale with the
 * mouth sprite shown, optionally hiding the head while the mouth shows, or switches to the mouth
 * sprite for one second. ReferData places the head, mouth and up to two extension sprites from
 * head data and picks the breath type. A null head sprite clears the sprites and turns breathing
 * off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
/// <summary>
/// 魚の呼吸を担うクラス
/// </summary>
public class GillBreath : MonoBehaviour,IAnimation,IReferData<HeadData>
{
    //呼吸時の拡縮のスケール
    public Vector3 m_scalemax;
    //呼吸時の拡縮のスケール補間値
    [Range(0, 1)]
    public float m_rate;
    //呼吸の間隔
    public Vector2 m_intervalRange;
    //大きさを変化させるクラス
    private ScaleChanger m_scaleChanger;
    //口パクの挙動
    public GameObject m_KuchiPaku;
    //呼吸の間隔をコルーチンで実装するクラス
    private CoroutineInterval m_interval;
    //呼吸の変化
    [SerializeField]
    private BreathType m_breathType;
    //魚の色
    private SpriteRenderer m_renderer;
    //特殊形態
    [SerializeField]
    private GameObject m_extension;
    [SerializeField]
    private GameObject m_extension2;
    //呼吸のスピード
    public float m_scaleLerpSpeed = 1.0f;
    //始まったときの処理
    void Start()
    {
        //スケール補間クラスの取得
        m_scaleChanger = GetComponent<ScaleChanger>();
        //口パクは最初は非表示
        m_KuchiPaku.SetActive(false);
        m_renderer = GetComponent<SpriteRenderer>();
    }
    /// <summary>
    /// The breath enumerator is built on every Animation call but started only once the interval
    /// has finished; otherwise it is dropped without running.
    /// </summary>
    private void UpdateAnimation(IEnumerator _anim)
    {
        m_interval.Update();
        if (m_interval.IntervalFinish())
        {
            m_interval.StartAction();
            // The lambda ignores its flag and only resets the interval after the breath ends, so
            // the next countdown begins then.
            StartCoroutine(AnimationOnce((bool r) => m_interval.Init(), _anim));
        }
    }
    /// <summary>
    /// Yielding the passed enumerator runs it as a nested coroutine, so the callback fires only
    /// after it completes.
    /// </summary>
    private IEnumerator AnimationOnce(UnityAction<bool> callback, IEnumerator _anim)
    {
        //再生が終わったら軌道
        yield return _anim;
        callback(false);
        yield break;
    }
    private IEnumerator Breath(bool _isHeadInactive)
    {
        // Records that full scale was reached, so the exit check near zero fires only on the way
        // back down.
        bool isv = false;
        m_KuchiPaku.SetActive(true);
        if (_isHeadInactive) m_renderer.enabled = false;
        float time = 0;
        while (true)
        {
            //補間値で呼吸を行う
            time += Time.deltaTime;
            // Rate follows (1+sin)/2 between 0 and 1. At speed 1 it starts at 0.5, peaks at 0.25 s
            // and reaches 0 at 0.75 s, so a breath lasts about 0.75/speed seconds.
            m_rate = (1 + Mathf.Sin(2 * Mathf.PI * time * m_scaleLerpSpeed)) / 2;
            m_scaleChanger.ChangeScaleLerp(m_scalemax, m_rate);
            if (isv && m_rate <= 0.01)
            {
                m_rate = 0;
                yield break;
            }
            // At the peak the mouth hides and a hidden head reappears, so the mouth shows only
            // while the scale grows.
            if (m_rate >= 0.99f)
            {
                m_rate = 1;
                isv = true;
                m_KuchiPaku.SetActive(false);
                if (_isHeadInactive) m_renderer.enabled = true;

            }
            yield return null;
        }
    }
    private IEnumerator SwitchingBreath()
    {
        // Hides the head and shows the mouth for one second, then swaps them back.
        m_renderer.enabled = false;
        m_KuchiPaku.SetActive(true);
        yield return new WaitForSeconds(1);
        m_renderer.enabled = true;
        m_KuchiPaku.SetActive(false);
    }
    /// <summary>
    /// 呼吸のアニメーション処理
    /// </summary>
    public void Animation()
    {
        // Built here when Animation runs before ReferData has created the interval.
        if (m_interval == null)
        {
            m_interval = new CoroutineInterval(m_intervalRange);
        }

        // Types without a case, such as None, start no breath.
        switch (m_breathType)
        {
            //口パクアニメーションの開始
            case BreathType.ScaleLerp:
                UpdateAnimation(Breath(false));
                break;
            case BreathType.ScaleLerp_HeadInactive:
                UpdateAnimation(Breath(true));
                break;
            case BreathType.SpriteSwitch:
                UpdateAnimation(SwitchingBreath());
                break;
        }
    }

    public void ReferData(HeadData _data)
    {
        // Fetched here because ReferData can run before Start has cached the renderer.
        if (m_renderer == null)m_renderer = GetComponent<SpriteRenderer>();
        if (_data.m_sprite == null)
        {
            m_renderer.sprite = null;
            m_KuchiPaku.GetComponent<SpriteRenderer>().sprite = null;
            // Setting None stops new breaths from starting.
            m_breathType = BreathType.None;
            return;
        }
        // Re-enabled because an interrupted head-inactive breath or sprite switch can leave the
        // head disabled.
        m_renderer.enabled = true;
        transform.SetTransformLocalPosition(_data.m_transform);
        m_renderer.sprite = _data.m_sprite;
        m_renderer.sortingOrder = _data.m_orderinLayer;
        
        SetBreathParameter(_data);
        SetKutipakuParameter(_data);
        m_breathType = _data.m_breathType;
        GetComponent<ScaleChanger>().DefaultScale();
    }
    private void SetBreathParameter(HeadData _data)
    {
        m_scalemax = _data.m_scaleMax;
        m_intervalRange = _data.m_interval;
        m_scaleLerpSpeed = _data.m_scaleSpeed;
        // A fresh interval is built from the new range, dropping any countdown in progress.
        m_interval = new CoroutineInterval(m_intervalRange);
    }
    private void SetKutipakuParameter(HeadData _data)
    {
        var renderer = m_KuchiPaku.GetComponent<SpriteRenderer>();
        m_KuchiPaku.transform.SetTransformLocalPosition(_data.m_kuchipakuTransform);
        // The mouth stays hidden until a breath shows it.
        m_KuchiPaku.SetActive(false);
        renderer.sprite = _data.m_kuchipakuSprite;
        renderer.sortingOrder = _data.m_kuchipaku_orderinLayer;
        SetExtension(_data.m_extension, m_extension);
        SetExtension(_data.m_extension2, m_extension2);
    }
    private void SetExtension(ObjectData _data,GameObject _extension)
    {
        // An extension with no sprite keeps whatever it showed before.
        if (_data.m_sprite == null) return;
        var renderer = _extension.GetComponent<SpriteRenderer>();
        _extension.transform.SetTransformLocalPosition(_data.m_transform);
        renderer.sprite = _data.m_sprite;
        renderer.sortingOrder = _data.m_orderinLayer;
    }
}
