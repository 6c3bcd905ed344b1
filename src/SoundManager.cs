/*
 * Plays sound effects and looping background music from clips loaded by enum name, and keeps the
 * volume, sound switch and music switch in PlayerPrefs. Awake stores the instance, and Start
 * creates the sources, fills the clip table and starts the music, so Play needs Start to have run
 * first. Every setting change calls CheckBGM to update the music volume.
 */
using System.Collections.Generic;
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    static SoundManager Instance = null;

    public static Dictionary<SoundType, AudioClip> Sounds = new Dictionary<SoundType, AudioClip>();
    static AudioSource AS = null;

    static AudioSource hitAS = null;

    /// <summary>
    /// Every value before all is loaded from Resources/AudioClip by its own name, so names must
    /// match clip files. all gives the count and must stay last.
    /// </summary>
    public enum SoundType
    {
        ball,
        bomb,
        gameOver,
        timer,
        gameover2,




        #region 新资源音效

        BGM, BBTAN_bo, color_coins, color_colorchange, fall, getItem, marimba, newball, newcoin, Plop, good1, good2, good3, good4, good5, 
        scatter,clear,split,popup,
        #endregion

        all



    }

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        AS = gameObject.AddComponent<AudioSource>();

        hitAS = gameObject.AddComponent<AudioSource>();
        hitAS.volume = 0.45f;


        // Casting the index back to the enum works only while the values run from zero without
        // gaps.
        for (int i = 0; i < (int)SoundType.all; i++)
        {
            Sounds[(SoundType)i] = Resources.Load<AudioClip>("AudioClip/" + (SoundType)i);
        }
        PlayBGM();

    }

    /// <summary>
    /// 播放音效
    /// </summary>
    /// 
    public static void Play(SoundType st, float pitch = 1)
    {
        if (SoundState && SoundValue > 0)
        {

            // Plop uses its own source with Play, so a new Plop cuts off the previous one. Other
            // effects overlap through PlayOneShot.
            if (st == SoundType.Plop)
            {
                hitAS.volume = SoundValue / 10.0f;
                hitAS.pitch = pitch;
                hitAS.clip = Sounds[st];
                hitAS.Play();

            }
            else
            {
                // Setting 0–10 maps to 0–1, so 7 gives 0.7. The pitch stays on the shared source
                // for later calls.
                AS.volume = SoundValue / 10.0f;
                AS.pitch = pitch;

                AS.PlayOneShot(Sounds[st]);
            }
        }
    }

    static AudioSource BGMAS = null;
    /// <summary>
    /// 播放背景音乐
    /// </summary>
    public static void PlayBGM()
    {
        // Only one music source exists at a time, and repeated calls do nothing. CheckBGM then
        // sets its volume.
        if (BGMAS == null)
        {
            BGMAS = Instance.gameObject.AddComponent<AudioSource>();
            BGMAS.clip = Sounds[SoundType.BGM];
            BGMAS.loop = true;
            BGMAS.Play();

            CheckBGM();
        }
    }

    /// <summary>
    /// 关闭背景音乐
    /// </summary>
    public static void CloseBGM()
    {
        // Clearing the field lets a later PlayBGM create a new source.
        DestroyImmediate(BGMAS);
        BGMAS = null;
    }

    /// <summary>
    /// 检测是否需要播放背景音乐
    /// </summary>
    public static void CheckBGM()
    {
        if (BGMAS != null)
        {
            // Music is muted through its volume rather than stopped. For example, 5 gives 0.4.
            if (SoundState && MusicState && SoundValue > 0)
            {
                BGMAS.volume = SoundValue / 10.0f * 0.8f;
            }
            else
            {
                BGMAS.volume = 0;
            }
        }
    }

    /// <summary>
    /// 音乐音量(0-10)
    /// </summary>
    public static int SoundValue
    {
        get
        {
            return PlayerPrefs.GetInt("SoundValue", 10);
        }

        set
        {
            // Out-of-range values are clamped before saving, so 12 is stored as 10.
            PlayerPrefs.SetInt("SoundValue", Mathf.Clamp(value, 0, 10));

            CheckBGM();
        }
    }

    /// <summary>
    /// 音效开关
    /// </summary>
    public static bool SoundState
    {
        get
        {
            if (PlayerPrefs.GetInt("SoundState", 1) > 0)
                return true;
            return false;
        }

        set
        {
            if (value)
                PlayerPrefs.SetInt("SoundState", 1);
            else
                PlayerPrefs.SetInt("SoundState", 0);

            CheckBGM();
        }
    }

    /// <summary>
    /// 音乐开关
    /// </summary>
    public static bool MusicState
    {
        get
        {
            if (PlayerPrefs.GetInt("MusicState", 1) > 0)
                return true;
            return false;
        }

        set
        {
            if (value)
                PlayerPrefs.SetInt("MusicState", 1);
            else
                PlayerPrefs.SetInt("MusicState", 0);

            CheckBGM();
        }
    }
}
