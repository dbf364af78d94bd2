/*
 * Keeps one background-music player alive across scene loads and offers static calls that drive
 * its AudioSource. The first instance to wake claims the static AudioSource and survives loads,
 * and later copies destroy themselves. The on/off choice is stored in PlayerPrefs under musicOpen
 * as 1 or -1 and applied as volume 1 or 0. CheckMusicState reapplies it on wake and on every fixed
 * step, and an unset value counts as on.
 */
using UnityEngine;

public class Music : MonoBehaviour {

    public AudioClip[] music; //游戏背景音乐列表

    private static AudioClip[] musicSceneBack;

    private static AudioSource Maudio; //静态的属性，引用的是MusicPlayer组件中的AudioSoure组件

    private static bool canPlayMusic = true;

    void Awake()
    {
        if (Maudio && Maudio.gameObject != gameObject)
        {
            Destroy(gameObject);
            return;
        }

        DontDestroyOnLoad(gameObject);

        // The static reference points at the AudioSource of the first instance to wake.
        Maudio = GetComponent<AudioSource>();

        Maudio.loop = true;
        CheckMusicState();
    }
    void Start()
    {
        // The clip list is copied to a static field in Start, so LoadMusic(int) finds nothing
        // until the first instance has started.
        musicSceneBack = music;
    }

    void FixedUpdate()
    {
        CheckMusicState();
    }

    /// <summary>
    /// 停止播放音乐
    /// </summary>
    public static void StopMusic()
    {
        if (Maudio)
        {
            Maudio.Stop();
        }
    }
    /// <summary>
    /// 暂停播放音乐
    /// </summary>
    public static void Pause()
    {
        if (Maudio)
        {
            Maudio.Pause();
        }
    }
    /// <summary>
    /// 暂停之后继续播放
    /// </summary>
    public static void Continue()
    {
        if (Maudio)
        {
            Maudio.Play();
        }
    }
    /// <summary>
    /// 延迟两秒后播放音乐
    /// </summary>
    public static void Play()
    {
        if (Maudio)
        {
            Maudio.PlayDelayed(2);
        }
    }
    /// <summary>
    /// 传入一个AudioClip并播放
    /// </summary>
    /// <param name="a"></param>
    public static void LoadMusic(AudioClip a)
    {
        if (Maudio)
        {
            Maudio.clip = a;
            Maudio.PlayDelayed(0.5f);
        }
    }

    public static void LoadMusic(int sceneindex)
    {
        // sceneindex selects a clip from that list, and an index at or past its length is ignored.
        if (musicSceneBack != null && sceneindex<musicSceneBack.Length && Maudio)
        {
            Maudio.clip = musicSceneBack[sceneindex];
            Maudio.PlayDelayed(0.5f);
        }
    }

    public static void MusicPlayOrStop()
    {
        // The new state is saved at once, so the next CheckMusicState keeps the chosen volume
        // instead of reverting it.
        canPlayMusic = !canPlayMusic;
        if (canPlayMusic)
        {
            Maudio.volume = 1.0f;
            PlayerPrefs.SetInt("musicOpen", 1);
        }
        else
        {
            Maudio.volume = 0.0f;
            PlayerPrefs.SetInt("musicOpen", -1);
        }
    }

    void CheckMusicState()
    {
        if (PlayerPrefs.GetInt("musicOpen") == -1)
        {
            canPlayMusic = false;
            if (Maudio.volume == 1.0f)
            {
                Maudio.volume = 0.0f;
            }
        }
        else if (PlayerPrefs.GetInt("musicOpen") == 1)
        {
            canPlayMusic = true;
            if (Maudio.volume == 0.0f)
            {
                Maudio.volume = 1.0f;
            }
        }
        else
        {
            canPlayMusic = true;
        }
    }

    public static bool isMaudioStateActive()
    {
        return canPlayMusic;
    }
}
