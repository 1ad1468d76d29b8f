using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// サウンド音量設定
/// </summary>
[System.Serializable]
public class SoundVolume
{
    /// <summary> ミュートフラグ </summary>
    public bool mute = false;

    /// <summary> BGM音量 </summary>
    public float bgm = 1.0f;

    /// <summary> SE音量 </summary>
    public float se = 1.0f;

    /// <summary>
    /// 音量を初期化する
    /// </summary>
    public void Reset()
    {
        // Puts back the same values as the field defaults: full volume, not muted.
        bgm = 1.0f;
        se = 1.0f;
        mute = false;
    }
}
/// <summary>
/// サウンド音量設定
/// </summary>
[System.Serializable]
public class SoundVoiceVolume
{
    /// <summary> ミュートフラグ </summary>
    public bool mute = false;

    /// <summary> BGM音量 </summary>
    public float bgm = 1.0f;

    /// <summary> SE音量 </summary>
    public float se = 1.0f;

    /// <summary>
    /// 音量を初期化する
    /// </summary>
    public void Reset()
    {
        bgm = 1.0f;
        se = 1.0f;
        mute = false;
    }
}

/// <summary>
/// サウンド管理クラス
/// </summary>
public class SoundVoiceManager : SingletonMonoBehaviour<SoundVoiceManager>
{
    /// <summary> SEサウンド配列 </summary>
    private AudioClip[] seClips = null;

    /// <summary> BGMサウンド配列 </summary>
    private AudioClip[] bgmClips = null;

    /// <summary> SEチャンネル数 </summary>
    const int cNumChannel = 16;

    /// <summary> BGMサウンドソース </summary>
    private AudioSource bgmSource;

    /// <summary> SEサウンドソース(カウント分) </summary>
    private AudioSource[] seSources = new AudioSource[cNumChannel];

    /// <summary> サウンド設定構造体 </summary>
    public SoundVoiceVolume volume = new SoundVoiceVolume( );

    /// <summary> SEを再生するキュー </summary>
    private Queue<int> seRequestQueue = new Queue<int>();
    /// <summary> SEを名前から取得するためのDictioarry</summary>
    private Dictionary<string, int> seIndexes = new Dictionary<string, int>();
    /// <summary> BGMを名前から取得するためのDictioarry</summary>
    private Dictionary<string, int> bgmIndexes = new Dictionary<string, int>();

    /// <summary>
    /// 初期化処理
    /// </summary>
    void Start ()
    {
		// A second copy removes only this component, not its GameObject, and so adds no
		// AudioSources of its own.
		if( this != SoundVoiceManager.Instance )
        {
            Destroy( this );
            return;
        }

        bgmSource = gameObject.AddComponent<AudioSource>( );
        bgmSource.loop = true;

        // A fixed pool of 16 sources, so at most 16 clips can play at once.
        for ( int i = 0; i < seSources.Length; ++i )
        {
            seSources[ i ] = gameObject.AddComponent<AudioSource>();
        }

        // モードでサウンドを分ける場合は、ここでロード名を変更する
        seClips = Resources.LoadAll<AudioClip>("Audio/Voice");
        // Clip indexes follow the order LoadAll returns, so an index is only meaningful for this
        // load.
        bgmClips = Resources.LoadAll<AudioClip>("Audio/SubBGM");
        Debug.Log("SubBGM"  + bgmClips.Length);
        Debug.Log("Voice" + seClips.Length);

        // If two clips share a name, the later one overwrites the earlier entry and only that one
        // can be played by name.
        for (var i = 0; i < seClips.Length; ++i)
        {
            seIndexes[seClips[i].name] = i;
        }
        for (var i = 0; i < bgmClips.Length; ++i)
        {
            bgmIndexes[bgmClips[i].name] = i;
        }

        Instance.volume.se = PlayerCore.Instance.GetVoiceValue();
        Instance.volume.bgm = PlayerCore.Instance.GetSEValue();
    }

    /// <summary>
    /// 毎フレーム更新処理
    /// （SEは1フレームに1つづつ再生される設計）
    /// </summary>
    void Update()
    {
        // ミュート更新
        bgmSource.mute = volume.mute;
        // Mute and volume are copied to every source each frame, so writing to volume takes effect
        // on the next frame without any setter.
        foreach (AudioSource source in seSources)
        {
            source.mute = volume.mute;
        }

        // 音量更新
        bgmSource.volume = volume.bgm;
        foreach( AudioSource source in seSources )
        {
            source.volume = volume.se;
        }

        // Only one queued request is played per frame; with N requests queued, the last one starts
        // N frames later.
        int requestCount = seRequestQueue.Count;
        if (requestCount == 0)
        {
            return;
        }

        // 再生のリクエストキューから先頭を取り出して、再生する
        int seIndex = seRequestQueue.Dequeue();
        playSeImpl( seIndex );
    }

    /// <summary>
    /// 指定したSEをチャンネルが空いていれば再生する
    /// </summary>
    /// <param name="index"></param>
    private void playSeImpl( int index )
    {
        // 有効な番号かチェック
        if (index < 0 || seClips.Length <= index)
        {
            // Out-of-range indexes are dropped here without any error.
            return;
        }

        // 空いているチャンネルを探して再生
        foreach (AudioSource source in seSources)
        {
            // If all 16 channels are busy the request is dropped, not retried.
            if (source.isPlaying == false)
            {
                source.clip = seClips[index];
                source.Play();
                return;
            }
        }
    }

    /// <summary>
    /// 指定したSEの発行番号を名前から取得する
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public int GetSeIndex (string name)
    {
        // An unknown name throws KeyNotFoundException; this does not fall back to -1.
        return seIndexes[name];
    }
    /// <summary>
    /// BGM発行番号を名前から取得する
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public int GetBgmIndex(string name)
    {
        return bgmIndexes[name];
    }

    #region 音再生
    /// <summary>
    /// 指定したBGMを再生する
    /// </summary>
    /// <param name="name"></param>
    public void PlayBgm(string name)
    {
        // Also throws KeyNotFoundException for an unknown name.
        int playingBgmIndex = bgmIndexes[name];
        PlayBgm(playingBgmIndex);
    }
    /// <summary>
    /// BGM番号指定で再生する
    /// </summary>
    /// <param name="index"></param>
    public void PlayBgm(int index)
    {
        // 有効な番号かチェック
        if (index < 0 || bgmClips.Length <= index)
        {
            // Out-of-range indexes are ignored.
            return;
        }

        // すでに再生中なら何もしない
        if (bgmSource.clip == bgmClips[index])
        {
            // Asking for the clip that is already set does not restart it.
            return;
        }

        bgmSource.Stop();

        bgmSource.clip = bgmClips[index];
        bgmSource.Play();
    }

    /// <summary>
    /// BGM停止
    /// </summary>
    public void StopBgm()
    {
        bgmSource.Stop();
        // Clearing the clip lets a later PlayBgm of the same index start again instead of being
        // taken as already playing.
        bgmSource.clip = null;
    }

    /// <summary>
    /// 指定したSEを再生する
    /// </summary>
    /// <param name="name"></param>
    public void PlaySe(string name)
    {
        PlaySe(GetSeIndex(name));
    }

    /// <summary>
    /// 指定したSEを再生する
    /// </summary>
    /// <param name="index"></param>
    public void PlaySe(int index)
    {
        // 同フレームでの重複再生リクエストはしない
        if (seRequestQueue.Contains(index) == false)
        {
            // An index already waiting in the queue is not added again, so repeated calls before
            // it plays produce one sound.
            seRequestQueue.Enqueue(index);
        }
    }
    /// <summary>
    /// ランダム再生
    /// </summary>
    public void RandomPlaySE(List<string> _voice)
    {
        // 再生SEを決める
        int setNum = Random.Range(0, _voice.Count);
        // Random.Range with ints excludes the upper bound, so this picks 0 to Count-1; an empty
        // list throws on the lookup.
        PlaySe(_voice[setNum]);
    }
    /// <summary>
    /// 指定した文字以外から選ぶ
    /// </summary>
    /// <returns></returns>
    public string RandomSelectIgnorePlaySE(List<string> _voice, string _selectVoice = null)
    {
        // The caller's list is copied so the removal below does not change it.
        List<string> cashVoice = new List<string>(_voice);
        for (int i = 0; i < cashVoice.Count; i++)
        {
            if (cashVoice[i] == _selectVoice)
            {
                // Only the first match is removed; further copies of the same name can still be
                // picked.
                cashVoice.RemoveAt(i);
                break;
            }
        }
        // If the list held only the excluded name, the copy is empty and the lookup below throws.
        int setNum = Random.Range(0, cashVoice.Count);
        PlaySe(cashVoice[setNum]);

        return cashVoice[setNum];
    }
    /// <summary>
    /// SE停止
    /// </summary>
    public void StopSe()
    {
        // SEをキューから破棄
        ClearAllSeRequest();

        foreach (AudioSource source in seSources)
        {
            source.Stop();
            source.clip = null;
        }
    }

    /// <summary>
    /// 要求されているSEをキューから破棄する
    /// </summary>
    public void ClearAllSeRequest()
    {
        seRequestQueue.Clear();
    }
    #endregion
}

/// <summary>
/// サウンド管理クラス（SE・BGM）
/// </summary>
public class SoundManager : SingletonMonoBehaviour<SoundManager>
{
    /// <summary>
    /// 名前で指定するSE（Audio/SE のクリップ名）
    /// </summary>
    public static class SeType
    {
        public static class General
        {
            /// <summary> 選択 </summary>
            public const string Sentaku = "General_Sentaku";
            /// <summary> 戻る </summary>
            public const string Back = "General_Back";
        }
        public static class Mao
        {
            /// <summary> マップピン </summary>
            public const string MapPin = "Map_MapPin";
        }
    }

    /// <summary> SEサウンド配列 </summary>
    private AudioClip[] seClips = null;

    /// <summary> BGMサウンド配列 </summary>
    private AudioClip[] bgmClips = null;

    /// <summary> SEチャンネル数 </summary>
    const int cNumChannel = 16;

    /// <summary> BGMサウンドソース </summary>
    private AudioSource bgmSource;

    /// <summary> SEサウンドソース(カウント分) </summary>
    private AudioSource[] seSources = new AudioSource[cNumChannel];

    /// <summary> サウンド設定構造体 </summary>
    public SoundVolume volume = new SoundVolume( );

    /// <summary> 初期化済みフラグ（クリップとソースの用意ができるまでは再生できない） </summary>
    public bool m_IsInit = false;

    /// <summary> SEを再生するキュー </summary>
    private Queue<int> seRequestQueue = new Queue<int>();
    /// <summary> SEを名前から取得するためのDictioarry</summary>
    private Dictionary<string, int> seIndexes = new Dictionary<string, int>();
    /// <summary> BGMを名前から取得するためのDictioarry</summary>
    private Dictionary<string, int> bgmIndexes = new Dictionary<string, int>();

    /// <summary>
    /// 初期化処理
    /// </summary>
    void Start ()
    {
        if( this != SoundManager.Instance )
        {
            Destroy( this );
            return;
        }

        bgmSource = gameObject.AddComponent<AudioSource>( );
        bgmSource.loop = true;

        for ( int i = 0; i < seSources.Length; ++i )
        {
            seSources[ i ] = gameObject.AddComponent<AudioSource>();
        }

        seClips = Resources.LoadAll<AudioClip>("Audio/SE");
        bgmClips = Resources.LoadAll<AudioClip>("Audio/BGM");
        Debug.Log("BGM" + bgmClips.Length);
        Debug.Log("SE" + seClips.Length);

        for (var i = 0; i < seClips.Length; ++i)
        {
            seIndexes[seClips[i].name] = i;
        }
        for (var i = 0; i < bgmClips.Length; ++i)
        {
            bgmIndexes[bgmClips[i].name] = i;
        }

        Instance.volume.se = PlayerCore.Instance.GetSEValue();
        Instance.volume.bgm = PlayerCore.Instance.GetBGMValue();

        // PlayerCore starts the scene's BGM on scene loads only from here on.
        m_IsInit = true;
    }

    /// <summary>
    /// 毎フレーム更新処理
    /// （SEは1フレームに1つづつ再生される設計）
    /// </summary>
    void Update()
    {
        // ミュート更新
        bgmSource.mute = volume.mute;
        foreach (AudioSource source in seSources)
        {
            source.mute = volume.mute;
        }

        // 音量更新
        bgmSource.volume = volume.bgm;
        foreach( AudioSource source in seSources )
        {
            source.volume = volume.se;
        }

        int requestCount = seRequestQueue.Count;
        if (requestCount == 0)
        {
            return;
        }

        // 再生のリクエストキューから先頭を取り出して、再生する
        int seIndex = seRequestQueue.Dequeue();
        playSeImpl( seIndex );
    }

    /// <summary>
    /// 指定したSEをチャンネルが空いていれば再生する
    /// </summary>
    /// <param name="index"></param>
    private void playSeImpl( int index )
    {
        // 有効な番号かチェック
        if (index < 0 || seClips.Length <= index)
        {
            return;
        }

        // 空いているチャンネルを探して再生
        foreach (AudioSource source in seSources)
        {
            if (source.isPlaying == false)
            {
                source.clip = seClips[index];
                source.Play();
                return;
            }
        }
    }

    /// <summary>
    /// 指定したSEの発行番号を名前から取得する
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public int GetSeIndex (string name)
    {
        // An unknown name throws KeyNotFoundException, as in SoundVoiceManager.
        return seIndexes[name];
    }

    #region 音再生
    /// <summary>
    /// 指定したBGMを再生する
    /// </summary>
    /// <param name="name"></param>
    public void PlayBgm(string name)
    {
        int playingBgmIndex = bgmIndexes[name];
        PlayBgm(playingBgmIndex);
    }
    /// <summary>
    /// BGM番号指定で再生する
    /// </summary>
    /// <param name="index"></param>
    public void PlayBgm(int index)
    {
        // 有効な番号かチェック
        if (index < 0 || bgmClips.Length <= index)
        {
            return;
        }

        // すでに再生中なら何もしない
        if (bgmSource.clip == bgmClips[index])
        {
            return;
        }

        bgmSource.Stop();

        bgmSource.clip = bgmClips[index];
        bgmSource.Play();
    }

    /// <summary>
    /// BGM停止
    /// </summary>
    public void StopBgm()
    {
        bgmSource.Stop();
        bgmSource.clip = null;
    }

    /// <summary>
    /// 指定したSEを再生する
    /// </summary>
    /// <param name="name"></param>
    public void PlaySe(string name)
    {
        PlaySe(GetSeIndex(name));
    }

    /// <summary>
    /// 指定したSEを再生する
    /// </summary>
    /// <param name="index"></param>
    public void PlaySe(int index)
    {
        // 同フレームでの重複再生リクエストはしない
        if (seRequestQueue.Contains(index) == false)
        {
            seRequestQueue.Enqueue(index);
        }
    }

    /// <summary>
    /// SE停止
    /// </summary>
    public void StopSe()
    {
        // SEをキューから破棄
        ClearAllSeRequest();

        foreach (AudioSource source in seSources)
        {
            source.Stop();
            source.clip = null;
        }
    }

    /// <summary>
    /// 要求されているSEをキューから破棄する
    /// </summary>
    public void ClearAllSeRequest()
    {
        seRequestQueue.Clear();
    }
    #endregion
}
