/*
 * Counts down a round of 45 seconds plus m_ExtraBoost, updating the text and gauge each frame,
 * cueing a 3-2-1 countdown near the end, and calling FrickManager.FrickEnd when time runs out; in
 * the tutorial the countdown never finishes.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class FrickTimer : MonoBehaviour
{
    private Text m_TimerText;
    public bool m_IsPlaying = false;
    public int m_ExtraBoost;
    [SerializeField] private Image m_TimerGauge;
    private Coroutine m_TimerCoroutine;

    // Start is called before the first frame update
    private void Start()
    {
        m_TimerText = GetComponent<Text>();
        m_TimerText.text = 45.ToString();
    }

    public void UpdateInfo()
    {
        m_TimerText.text = (45 + m_ExtraBoost).ToString();
    }

    public void SetExtraBoost(int _boost)
    {
        // Boosts accumulate: two calls of 15 display 75.
        m_ExtraBoost += _boost;
        UpdateInfo();
    }

    public void StartTimer()
    {
        m_TimerCoroutine = StartCoroutine(FrickTimerCoroutine());
    }

    public void StopTimer()
    {
        if (m_TimerCoroutine != null)
        {
            StopCoroutine(m_TimerCoroutine);
        }

        TimeUpEffect.main.Init();

        m_TimerText.text = "∞";
    }

    //時間を減らすコルーチン
    private System.Collections.IEnumerator FrickTimerCoroutine()
    {

        m_IsPlaying = true;
        float timer = 0f;
        Debug.Log("ベース時間" + 45);
        Debug.Log("エクストラ時間" + m_ExtraBoost);
        // Read once at start, so boosts added later don't lengthen a running round.
        float limit = 45 + m_ExtraBoost;

        Debug.Log("制限時間は" + limit + "秒です");

        bool count1 = false;
        bool count2 = false;
        bool count3 = false;

        // Ends at limit - 1, when the floored display first reads 0; with 45 seconds, play lasts
        // about 44.
        while (timer < limit-1f)
        {
            //カウントダウン
            timer += Time.deltaTime;
            m_TimerText.text = Mathf.FloorToInt(limit-timer) .ToString("N0");
            m_TimerGauge.fillAmount = 1 - (1 * timer / limit);

            if(FrickManager.main.m_IsTutorial)
            {
                // Clamping at limit - 1.1 keeps the loop running and the display at 1.
                if(timer>limit-1.1f)
                {
                    timer = limit - 1.1f;
                }
            }

            //タイマーが残り10秒未満になったら、数字の色を変える
            if (timer >= limit - 10)
            {
                m_TimerText.color = Color.red;
            }

            // Each bool lets its cue fire once: 3 at limit - 4, 2 at limit - 3, 1 at limit - 2,
            // which is 41, 42 and 43 seconds for a 45-second round.
            if (timer >= limit - 4 && !count3 && !FrickManager.main.m_IsTutorial)
            {
                count3 = true;
                TimeUpEffect.main.CountStart(3);
            }

            if (timer >= limit - 3 && !count2 && !FrickManager.main.m_IsTutorial)
            {
                count2 = true;
                TimeUpEffect.main.CountStart(2);
            }

            if (timer >= limit - 2 && !count1 && !FrickManager.main.m_IsTutorial)
            {
                count1 = true;
                TimeUpEffect.main.CountStart(1);
            }


            yield return null;
        }

        m_TimerGauge.fillAmount = 0;

        TimeUpEffect.main.Init();

        m_IsPlaying = false;
        FrickManager.main.FrickEnd();
        m_TimerText.text = "0";
    }

}
