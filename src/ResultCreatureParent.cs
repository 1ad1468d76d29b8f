/*
 * Plays the result roll call. It first plays a voice chosen by FrickManager's capture count, then
 * shows one icon per captured creature from FrickCore's list with a shrinking delay, and finally
 * calls ResultPerformance.StartPerformance. CreateAllCreatures is the public way in and starts a
 * new coroutine on each call.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ResultCreatureParent : MonoBehaviour
{
    [SerializeField] private GameObject m_ResultCreatureObject;
    [SerializeField] private ResultPerformance m_ResultPerformance;

    /// <summary>
    /// 捕まえた生き物を順番に表示する
    /// </summary>
    /// <returns></returns>
    private IEnumerator CreateAllCreatureCoroutine()
    {
        float waitTimer = 0.5f;
        #region 捕まえた数に応じてボイスを再生します
        int createCount = FrickManager.main.m_CaptureCount;
        // 100 or more, 50 to 99, and below 50 each get their own voice clip.
        if (createCount>=100)
        {
            SingletonMonoBehaviour<SoundVoiceManager>.Instance.PlaySe("54");
        }
        else if(createCount<100&&createCount>=50)
        {
            SingletonMonoBehaviour<SoundVoiceManager>.Instance.PlaySe("55");
        }
        else
        {
            SingletonMonoBehaviour<SoundVoiceManager>.Instance.PlaySe("56");
        }
        #endregion
        #region 捕まえた種類ごとにアニメーションを順番に作ります
        for (int i = 0; i < SingletonMonoBehaviour<FrickCore>.Instance.m_CaptureDataList.Count;i++)
        {
            // Each entry spawns captureCount icons that all use that entry's collection sprite, so
            // the icon total is the sum of all counts.
            for (int j = 0; j < SingletonMonoBehaviour<FrickCore>.Instance.m_CaptureDataList[i].captureCount; j++)
            {
                SingletonMonoBehaviour<SoundManager>.Instance.StopSe();
                SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("ResultCreature");
                GameObject g = Instantiate(m_ResultCreatureObject, Vector3.zero, Quaternion.identity);
                g.transform.SetParent(transform);
                g.transform.localScale = Vector3.one;
                g.GetComponent<RectTransform>().localPosition = Vector3.zero;
                CollectionData cd = SingletonMonoBehaviour<CollectionCore>.Instance.GetCollectionData(SingletonMonoBehaviour<FrickCore>.Instance.m_CaptureDataList[i].creatureId);
                ResultCreature rc = g.GetComponent<ResultCreature>();
                rc.ChangeImage(cd.collectionSprite);
                // The realtime wait is not slowed by timeScale. Delays run about 0.5, 0.4, 0.3 and
                // 0.2 seconds, then 0.1 for every later icon; the floor check catches float
                // rounding below 0.1.
                yield return new WaitForSecondsRealtime(waitTimer);
                if (waitTimer>=0.1f)
                {
                    waitTimer -= 0.1f;
                }
                if (waitTimer<0.1f)
                {
                    waitTimer = 0.1f;
                }
            }
        }
        #endregion
        // This last pause uses scaled time, unlike the per-icon waits.
        yield return new WaitForSeconds(1);
        m_ResultPerformance.StartPerformance();
    }

    public void CreateAllCreatures()
    {
        StartCoroutine(CreateAllCreatureCoroutine());
    }
}
