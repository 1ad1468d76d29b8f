/*
 * Flies one effect from a fixed start point toward a target over about one second. It then parks
 * the effect off screen, adds fish time through FishSpawner and triggers the GetSizeScale pop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GetParticlePrefab : MonoBehaviour
{
    private float m_PlayTimer;
    private Coroutine m_MoveCoroutine;

    /// <summary>
    /// 魚をとったときに出るエフェクト
    /// </summary>
    /// <param name="_target">終端地点</param>
    public void Play(GameObject _target)
    {
        // A new Play restarts from the start point. The interrupted flight never reaches its end,
        // so its AddFishTime and Scale calls are skipped.
        if (m_MoveCoroutine != null)
        {
            StopCoroutine(m_MoveCoroutine);
        }
        m_MoveCoroutine = StartCoroutine(Move(_target));
    }

    private IEnumerator Move(GameObject _targetPos)
    {
        transform.position = new Vector3(0, -3.5f, 0);
        float timer = 0;
        float time = 1;
        Vector3 start = transform.position;
        while (timer<time)
        {
            timer += Time.deltaTime;
            // The target is read every frame, so a moving target is followed. Because time is 1,
            // timer is already the 0-to-1 fraction.
            transform.position=Vector3.Slerp(start, _targetPos.transform.position, timer);
            yield return null;
        }
        transform.position =transform.position = new Vector3(0, -500, 0);
        FishSpawner.Instance.AddFishTime();
        GetSizeScale.main.Scale();
        m_MoveCoroutine = null;
    }
}
