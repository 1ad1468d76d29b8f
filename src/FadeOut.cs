/*
 * Fades a sprite from opaque black to transparent over a set time once OutStart is called. When
 * the pond flag is set, it plays the drain-complete effect, a sound effect and a voice line at the
 * end.
 */
using System.Collections;
using UnityEngine;

public class FadeOut : MonoBehaviour
{
    [SerializeField]
    private SpriteRenderer m_renderer;
    [SerializeField]
    private float m_fadeTime;
    public bool m_IsPondPullOut;

    private void Awake()
    {
        // Color.black has full alpha, so the sprite covers what lies behind it until the fade
        // runs.
        m_renderer.color = Color.black;
    }
    public void OutStart()
    {
        StartCoroutine(Out());
    }
    private IEnumerator Out()
    {
        float alpha = 1.0f;
        float time = 0.0f;
        while (true)
        {
            var c = m_renderer.color;
            c.a = alpha;
            m_renderer.color = c;
            time += Time.deltaTime;
            // Alpha falls linearly: with a fade time of 2 seconds it is 0.5 after 1 second and
            // reaches 0 after 2.
            alpha = 1 - (time / m_fadeTime);
            // The new alpha is only written on the next pass, so the last step clamps it to
            // exactly zero here before ending.
            if (alpha <= 0.0f)
            {
                c.a = 0f;
                m_renderer.color = c;
                //　水抜き完了エフェクト
                if (m_IsPondPullOut)
                {
                    PullOutComplateEffect.main.ComplateEffectStart("水抜き完了!!");
                    SingletonMonoBehaviour<SoundManager>.Instance.
                        PlaySe("5Pond_DrainCompleate");
                    SingletonMonoBehaviour<SoundVoiceManager>.Instance.
                        PlaySe("63");
                }
                yield break;
            }
            yield return null;
        }
    }
}
