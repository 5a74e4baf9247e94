/*
 * A lazily created singleton that plays named audio clips under one persistent root object
 * instantiated from a prefab. On the first request for a name it loads the clip through
 * AudioResource, creates a child GameObject with an AudioSource and caches an AudioUnit for that
 * name. Later requests restart the cached source instead. Each unit keeps a type (0 background, 1
 * effect), which the stop methods filter on and which decides whether UseMusic or UseAudio can
 * block playback.
 */
using System.Collections.Generic;
using UnityEngine;

public class AudioManager
{
    //声战对象
    private GameObject audioGo = null;
    //声音监听器
    private AudioListener audioListener = null;
    //音频单元字典
    private Dictionary<string, AudioUnit> audioUnitDic = new Dictionary<string, AudioUnit>();

    /// <summary>
    /// Compared with SwitchType.EClose in PlayAudio: UseMusic gates type 0 and UseAudio gates type
    /// 1, and any other value lets that type play.
    /// </summary>
    public int UseMusic = 0;
    public int UseAudio = 0;
    public AudioManager()
    {
        // GetAudioPrefab caches its instance, so the root and its AudioListener are shared with
        // anything else that calls it.
        audioGo = AudioResource.GetAudioPrefab(null);
        audioListener = audioGo.GetComponent<AudioListener>();
        GameObject.DontDestroyOnLoad(audioGo);
    }
    private static AudioManager _instance = null;
    public static AudioManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new AudioManager();
            }
            return _instance;
        }
    }
    /// <summary>
    /// 播放声音
    /// </summary>
    /// <param name="name">名字</param>
    /// <param name="loop">是否持续 默认否</param>
    /// <param name="type">类型 0为背景 1为音效 默认音效</param>
    public void PlayAudio(string name, bool loop = false, int type = 1)
    {
        if (type == 0 && UseMusic == (int)SwitchType.EClose)
        {
            return;
        }
        if (type == 1 && UseAudio == (int)SwitchType.EClose)
        {
            return;
        }
        AudioUnit unit = null;
        // The loop flag and type only take effect on this first call; PlayAudio("tank1") followed
        // by PlayAudio("tank1", true) keeps a non-looping effect unit.
        if (!audioUnitDic.ContainsKey(name))
        {
            AudioClip clip = AudioResource.GetAudioResource(name);
            // Nothing is cached when the clip is missing, so each later call asks AudioResource
            // again, which then returns its cached null.
            if (clip == null)
            {
                return;
            }

            GameObject audioNameGo = new GameObject(string.Format("Audio_{0}", name));
            audioNameGo.transform.parent = audioGo.transform;
            audioNameGo.transform.localPosition = Vector3.zero;
            AudioSource source = audioNameGo.AddComponent<AudioSource>();
            source.clip = clip;
            source.loop = loop;
            source.playOnAwake = true;
      
            source.Play();

            unit = new AudioUnit(name, type, source);
            audioUnitDic.Add(name, unit);
        }
        else
        {
            unit = audioUnitDic[name];
            if (unit != null)
            {
                // A clip that is still playing is cut and restarted from the beginning rather than
                // layered.
                if (unit.pAudioSource.isPlaying)
                {
                    unit.Stop();
                }
                unit.Play();
            }
        }
    }

    /// <summary>
    /// 停止背景音乐
    /// </summary>
    public void StopBackGround()
    {
        // Only Stop is called inside the loop, so the dictionary being enumerated is not modified.
        foreach (string key in audioUnitDic.Keys)
        {
            if (audioUnitDic[key].pAudioType == 0)
            {
                audioUnitDic[key].Stop();
            }
        }
    }
    /// <summary>
    /// 停止音效
    /// </summary>
    public void StopAudio()
    {
        foreach (string key in audioUnitDic.Keys)
        {
            if (audioUnitDic[key].pAudioType == 1)
            {
                audioUnitDic[key].Stop();
            }
        }
    }

    /// <summary>
    /// A name registered as background (type 0) is ignored here, as is an unknown name.
    /// </summary>
    public void StopAudio(string name)
    {
        if (audioUnitDic.ContainsKey(name) && audioUnitDic[name].pAudioType == 1)
        {
            audioUnitDic[name].Stop();
        }
    }

    /// <summary>
    /// Pairs a cached name and type with the AudioSource created for it in PlayAudio.
    /// </summary>
    public class AudioUnit
    {
        private string _audioName = string.Empty;
        private int _audioType = 0;
        private AudioSource _audioSource = null;

        public AudioUnit(string name, int type, AudioSource source)
        {
            _audioName = name;
            _audioType = type;
            _audioSource = source;
        }

        /// <summary>
        /// 音频名称
        /// </summary>
        public string pAudioName
        {
            get { return _audioName; }
        }
        /// <summary>
        /// 音频类型
        /// 0：背景
        /// 1：音效
        /// </summary>
        public int pAudioType
        {
            get { return _audioType; }
        }
        /// <summary>
        /// 声音组件
        /// </summary>
        public AudioSource pAudioSource
        {
            get { return _audioSource; }
        }
  
        public void Play()
        {
            if (null != _audioSource)
            {
                _audioSource.enabled = true;
                _audioSource.Play();
            }
        }

        /// <summary>
        /// Stop also disables the component, and Play turns it back on before playing, so the two
        /// must stay paired.
        /// </summary>
        public void Stop()
        {
            if (null != _audioSource)
            {
                _audioSource.Stop();
                _audioSource.enabled = false;
            }
        }
    }
    /// <summary>
    /// 开启关闭声音监听器
    /// </summary>
    /// <param name="flag"></param>
    public void AudioListenerState(bool flag)
    {
        // Toggles the whole GameObject that holds the listener, not just the listener component.
        if (audioListener != null)
        {
            audioListener.gameObject.SetActive(flag);
        }
    }
}
