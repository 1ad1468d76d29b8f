/*
 * Hands out AudioSource components that live on one parent GameObject. The constructor collects
 * the parent's existing sources. Order reuses the first source that is not playing, or adds a new
 * one when every source is busy.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class AudioSourceObjectPool {

	private List<AudioSource> m_list;
	private GameObject m_parent;

	public AudioSourceObjectPool(GameObject _parent) {
		m_parent = _parent;
		Init();
	}

	public void Init() {
		m_list = m_parent.GetComponents<AudioSource>().ToList();
	}

	private AudioSource Create() {
		AudioSource t_source = m_parent.AddComponent<AudioSource>();
		// Sources added here do not loop or play on awake; sources that already existed keep their
		// own settings.
		t_source.loop = false;
		t_source.playOnAwake = false;
		m_list.Add(t_source);
		return t_source;
	}

	public AudioSource Order() {
		AudioSource t_source = m_list.FirstOrDefault(a => !a.isPlaying);
		if(t_source == null) {
			t_source = Create();
		}
		return t_source;
	}

	private void Destory(AudioSource _target) {
		m_list.Remove(_target);
		GameObject.Destroy(_target);
	}
}
