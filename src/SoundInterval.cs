/*
 * Holds a clip list and a coroutine that calls the given action with that list after each random
 * wait between the minimum and maximum intervals, forever.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class SoundInterval {

	[SerializeField]
	private float m_minInterval = 3.0f;
	[SerializeField]
	private float m_maxInterval = 10.0f;

	private List<AudioClip> m_clips;

	public void Init(List<AudioClip> _clips) {
		m_clips = _clips;
	}

	public bool IsUseAudio() {
		return m_clips != null;
	}

	public IEnumerator Interval(Action<List<AudioClip>> _action) {
		while(true) {
			float t_interval = UnityEngine.Random.Range(m_minInterval,m_maxInterval);
			yield return new WaitForSeconds(t_interval);
			// Init must have set a non-empty list, because the log reads its first clip.
			_action(m_clips);
			Debug.Log("play:" + m_clips[0].name);
			yield return null;
		}
	}
}
