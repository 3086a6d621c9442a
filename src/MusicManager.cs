/*
 * Plays table-driven audio: an ID from the sound table, or a UI name resolved to an ID, becomes a
 * garravex.Sound whose change and type fields pick the background source, the single cover source, or a
 * throwaway source per call. Clips are loaded through ResourceManager and cached by path in
 * sounds. Volume is the row's AudioVolume scaled by the music or effect setting from GameDataMgr.
 * Instance creates the component on the music root, and Awake must have run so the sources and
 * table exist before any Play.
 */
using UnityEngine;
using System.Collections.Generic;

//拿取音效是通过表id的，需要保证声音表和音效的ID的绝对正确

public class MusicManager : MonoBehaviour
{
    /// <summary>
    /// Zero means no sound in GetSoundIdByUiName, so PlaySoundByUiName never plays ID 0.
    /// </summary>
    private const uint InvalidSoundId = 0;
    private Dictionary<string, AudioClip> sounds = new Dictionary<string, AudioClip>();
    private AudioSource m_CoverAudio;//覆盖播放的，播放中有其他音效一起使用的播放，当有新音效使用的时候就关闭，只开启一个
    private AudioSource m_BGAudio;
    private Dictionary<uint, garravex.Sound> dic_Sound = null;

    /// <summary>
    /// Row last played on the background source, reused by SetBGVolume to recompute its volume.
    /// </summary>
    private garravex.Sound Sound_BG;
    private static MusicManager instance;
    public static MusicManager Instance
    {
        get
        {
            // AddComponent runs Awake at once on an active object, so the two sources and the
            // table are ready when the getter returns.
            if (instance == null)
            {
                GameObject go = UIManager.Instance.GetMusicRoot();
                instance = go.AddComponent<MusicManager>();
            }
            return instance;
        }

    }
    public void Clear()
    {
        if (sounds != null && sounds.Count > 0)
        {
            sounds.Clear();
        }
    }
    void Awake()
    {
        m_CoverAudio = gameObject.AddComponent<AudioSource>();
        m_BGAudio = gameObject.AddComponent<AudioSource>();
        gameObject.AddComponent<AudioListener>();              //添加 AudioListener 组件环绕监听 Music GameObject
        dic_Sound = DicDataManager.GetInstance().dic_Sound;
    }

    /// <summary>
    /// Never overwrites an existing key; Get replaces stale entries by direct assignment.
    /// </summary>
    private void Add(string key, AudioClip value)
    {
        if (!sounds.ContainsKey(key))
        {
            sounds.Add(key, value);
        }
    }

    private AudioClip Get(string key)
    {
        if (!sounds.ContainsKey(key))
        {
            return LoadAudioClip(key);//加载
        }
        AudioClip ac = sounds[key];
        // A cached null or unloaded clip is loaded again and stored back, so a failed load is
        // retried on the next request.
        if (ac == null || ac.loadState == AudioDataLoadState.Unloaded)
        {
            ac = LoadAudioClip(key);
            sounds[key] = ac;
        }
        return ac;
    }

    /// <summary>
    /// 加载声音文件
    /// </summary>
    public AudioClip LoadAudioClip(string path)
    {
        AudioClip clip = ResourceManager.GetInstance().LoadAudioClip(path);
        // Failed loads are cached as null too, which Get treats as needing a reload.
        Add(path, clip);//加入到字典
        if (clip == null)
        {
            Util.LogYang("没有加载成功");
        }
        return clip;
    }




    //判断是否可以播放背景音乐
    public bool CanPlayBackSound()
    {
        string m_strBackSoundKey = "SSSG_BackSound";
        // A missing key defaults to 1, so the switch starts on; any stored value other than 1
        // counts as off, and the effect switch below follows the same rule.
        int result = PlayerPrefs.GetInt(m_strBackSoundKey, 1);
        return (result == 1);
    }

    //判断是否可以播放音效
    public bool CanPlaySoundEffect()
    {
        string m_strEffectSoundKey = "SSSG_SoundEffect";
        int result = PlayerPrefs.GetInt(m_strEffectSoundKey, 1);
        return (result == 1);
    }

    //指定播放位置然后播放，点击一下某个按钮就调用这个，用于没有播放结束的也会直接在那里重启
    public void Play(AudioClip clip, Vector3 position)
    {
        if (!CanPlaySoundEffect())
        {
            return;
        }
        // Only the effect preference is checked here; the GameDataMgr volume is not applied, and
        // PlayClipAtPoint uses a temporary source, so repeated clicks overlap.
        AudioSource.PlayClipAtPoint(clip, position);
    }

    //指定播放ID，ID必须在声音配置表里面才可以使用
    public void Play(uint id)
    {
        if (dic_Sound != null && dic_Sound.ContainsKey(id))
        {
            garravex.Sound sound = dic_Sound[id];
            Play(sound);
        }
        else
        {
            Util.LogYang("并没有这个ID音效：" + id);
        }
    }

    //指定声音对象metod
    public void Play(garravex.Sound soundData)
    {

        // Normal rows reuse a fixed source and stop whatever it played, so a new background or
        // cover sound cuts off the previous one; rows of any other type do nothing.
        if (soundData.change == (uint)SoundChangeType.Normal)//正常事物
        {
            if (soundData.type == (uint)SoundType.BackSound)//背景音乐，用背景音乐的播放器
            {
                m_BGAudio.Stop();//先停止
                m_BGAudio.clip = Get(soundData.effectPath);//再把音频文件播放
                SetAudioSource(m_BGAudio, soundData, true);
            }
            else if (soundData.type == (uint)SoundType.Cover)//覆盖音乐
            {

                m_CoverAudio.Stop();//先停止
                m_CoverAudio.clip = Get(soundData.effectPath);//再把音频文件播放
                SetAudioSource(m_CoverAudio, soundData);
            }
        }
        else if (soundData.change == (uint)SoundChangeType.AddPlayer)//添加播放器
        {
            AudioClip audioClip = Get(soundData.effectPath);
            if (audioClip == null)
            {
                return;
            }
            // AddPlayer rows get their own source per call so they overlap freely; the source is
            // destroyed after one clip length.
            AudioSource audioSource = gameObject.AddComponent<AudioSource>();//创建一个新播放器
            audioSource.clip = audioClip;
            SetAudioSource(audioSource, soundData);
            Destroy(audioSource, audioClip.length);//自动销毁
        }
    }

    public void Play(string name)
    {
        if (DicDataManager.GetInstance().dic_SoundUI.ContainsKey(name))
            Play(DicDataManager.GetInstance().dic_SoundUI[name].SoundId);
        else
        {
            Util.LogYang("请检查soundui表没有这个Name：" + name);
        }
        
    }

    private void SetAudioSource(AudioSource aus, garravex.Sound data, bool isBG = false)
    {
        // PlayDelayed schedules the start after hasTime seconds; volume and loop are set
        // afterwards on the same source.
        aus.PlayDelayed(data.hasTime);
        aus.playOnAwake = false;        //设置 play on awake 为 false 防止播放游戏开始的音乐 
        if (isBG)
        {
            Sound_BG = data;
            if (ISingleton<GameDataMgr>.Instance().m_bMusiceSound)
            {
                // For example AudioVolume 80 with a music setting of 50 gives 80/100 * 50/100 =
                // 0.4; a disabled setting forces 0.
                aus.volume = data.AudioVolume / 100f * ISingleton<GameDataMgr>.Instance().m_nMusiceSound / 100f;
            }
            else
            {
                aus.volume = 0;
            }
        }
        else
        {
            if (ISingleton<GameDataMgr>.Instance().m_bSoundEffect)
            {
                aus.volume = data.AudioVolume / 100f * ISingleton<GameDataMgr>.Instance().m_nSoundEffect / 100f;
            }
            else
            {
                aus.volume = 0;
            }
        }
        aus.loop = data.loop;//设置声音体是否循环播放
        // With zero delay Play is also called once volume and loop are in place.
        if (data.hasTime == 0)
        {
            aus.Play();     //开始播放
        }
    }

    /// <summary>
    /// 设置背景音量
    /// </summary>
    public void SetBGVolume()
    {
        if (!ISingleton<GameDataMgr>.Instance().m_bMusiceSound)
        {
            m_BGAudio.volume = 0;
            return;
        }
        // Before any background row has played, the music setting alone sets the volume, so 50
        // gives 0.5.
        if (Sound_BG != null)
        {
            m_BGAudio.volume = Sound_BG.AudioVolume / 100f * ISingleton<GameDataMgr>.Instance().m_nMusiceSound / 100f;
        }
        else
        {
            m_BGAudio.volume = (ISingleton<GameDataMgr>.Instance().m_nMusiceSound / 100f);
        }
        
    }

    /// <summary>
    /// 设置背音音量，与表格无关
    /// </summary>
    /// <param name="volume"></param>
    public void SetBGMVolume(float volume)
    {
        // Sets the 0 to 1 volume directly; the next SetBGVolume or background Play overrides it.
        m_BGAudio.volume = volume;
    }
    /// <summary>
    ///  设置播放BG
    /// </summary>
    /// <param name="flag">Flag.</param>
    public void SetBGM(bool flag)
    {
        if (flag)
        {
            // Volume is recomputed after playing so a muted or changed music setting takes effect.
            m_BGAudio.Play();
            SetBGVolume();
        }
        else
        {
            m_BGAudio.Pause();
        }
    }
    /// <summary>
    /// 设置是否播放音乐
    /// </summary>
    /// <param name="flag">If set to <c>true</c> flag.</param>
    public void SetMusicEffect(bool flag)
    {
        if (flag)
        {
            // Only the cover source is affected; AddPlayer sources and PlayClipAtPoint sounds keep
            // playing.
            m_CoverAudio.Play();
        }
        else
        {
            m_CoverAudio.Pause();
        }
    }

    /// <summary>
    /// 通过ui界面上某个图片的名字播放对应的音效
    /// </summary>
    /// <param name="uiNameString"></param>
    public void PlaySoundByUiName(string uiNameString)
    {
        uint soundID = GetSoundIdByUiName(uiNameString);
        if (soundID == InvalidSoundId)
        {
            return;
        }
        Play(soundID);
    }

    uint GetSoundIdByUiName(string uiNameString)
    {
        uint soundID = InvalidSoundId;
        garravex.SoundUI soundUi = DicDataManager.GetInstance().GetSoundUi(uiNameString);
        if (soundUi != null)
        {
            soundID = soundUi.SoundId;
        }
        return soundID;
    }
}
