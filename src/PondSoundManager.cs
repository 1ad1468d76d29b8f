/*
 * Builds the pond's ambient audio at startup. Looping rain and water tracks play on the loop
 * object's sources. Bird, frog and seasonal cicada clips play as one-shots at random intervals
 * through a pool of sources on this object. Init must run before StartSoundInterval, because the
 * interval coroutines read the clip lists that Init sets.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class PondSoundManager : MonoBehaviour {

	[SerializeField]
	private GameObject m_loopSourceObject;
	private AudioSourceObjectPool m_audioSourcePool;
	[SerializeField]
	private SoundInterval m_birdAudio;
	[SerializeField]
	private SoundInterval m_flogAudio;
	[SerializeField]
	private SoundInterval m_cicadaAudio;

	private void Awake() {
		m_audioSourcePool = new AudioSourceObjectPool(gameObject);
	}

	private void Start() {
		Init();
		StartSoundInterval();
	}

	private void Init() {
		List<AudioSource> t_sources = m_loopSourceObject.GetComponents<AudioSource>().ToList();
		string t_timeState = PathofTimeState();
		// Rain runs before water, and each takes the first source that still has no clip, so water
		// gets the next free one. This needs two clipless sources when it rains and one otherwise.
		PlayRainAudio(t_sources);
		PlayWaterAudio(t_sources);
		m_birdAudio.Init(Resources.LoadAll<AudioClip>("Audio/Pond/BIRD/" + t_timeState).ToList());
		m_flogAudio.Init(Resources.LoadAll<AudioClip>("Audio/Pond/FLOG").ToList());
		if(UseCicada()) {
			m_cicadaAudio.Init(Resources.LoadAll<AudioClip>("Audio/Pond/CICADA").ToList());
		}
	}

	private static string PathofTimeState() {
		switch(CurrentDateProvider.Instance.CurrentTimeState) {
			case TimeState.Moring:
				return "morning";
			case TimeState.Noon:
				return "noon";
			case TimeState.Evening:
			case TimeState.Night:
				return "night";
			default:
				return "noon";
		}
	}

	private void PlayRainAudio(List<AudioSource> _sources) {
		Weather t_weather = TimeSkyEffectManager.Instance.GetCurrentWeather();
		string t_path = "Heavy";
		// Rain maps to Light, HarvyRain to Medium, and Storm keeps Heavy; any other weather plays
		// no rain.
		switch(t_weather) {
			case Weather.Rain:
				t_path = "Light"; break;
			case Weather.HarvyRain:
				t_path = "Medium"; break;
			case Weather.Storm:
				break;
			default:
				return;
		}
		StartLoopSE("Audio/Pond/RAIN/" + t_path, UnuseAudioSource(_sources));
	}

	private void PlayWaterAudio(List<AudioSource> _sources) {
		string t_path = "Medium";
		// A fill amount above 0.5 picks Big; exactly 0.5 stays Medium.
		if(IsPondBig()) {
			t_path = "Big";
		}
		StartLoopSE("Audio/Pond/WATER/" + t_path, UnuseAudioSource(_sources));
	}

	private void StartLoopSE(string _resourcePath, AudioSource _audio) {
		List<AudioClip> t_clips = Resources.LoadAll<AudioClip>(_resourcePath).ToList();
		_audio.clip = RandomCilp(t_clips);
		_audio.loop = true;
		_audio.Play();
	}

	private AudioClip RandomCilp(List<AudioClip> _clips) {
		// The integer Range excludes its upper bound, so the index runs from 0 to Count−1; the
		// list must not be empty.
		int t_index = UnityEngine.Random.Range(0,_clips.Count);
		return _clips[t_index];
	}

	private void RandomPlay(List<AudioClip> _clips) {
		AudioSource t_source = m_audioSourcePool.Order();
		t_source.PlayOneShot(RandomCilp(_clips));
	}

	private void StartSoundInterval() {
		StartCoroutine(m_birdAudio.Interval(RandomPlay));
		StartCoroutine(m_flogAudio.Interval(RandomPlay));
		// Cicada clips load only from July to September, so in other months the list stays null
		// and no cicada coroutine starts.
		if(m_cicadaAudio.IsUseAudio()) {
			StartCoroutine(m_cicadaAudio.Interval(RandomPlay));
		}
	}

	private AudioSource UnuseAudioSource(List<AudioSource> _sources) {
		return _sources.FirstOrDefault(s => s.clip == null);
	}

	private bool UseCicada() {
		int t_month = System.DateTime.Now.Month;
		return t_month >= 7 && t_month <= 9;
	}

	private bool IsPondBig() {
		return PullOutWaterManager.Instance.GetNowPondAmount() > 0.5f;
	}
}
