/*
 * Static audio manager that keeps one clip per AudioCategory and plays them through two
 * AudioSources on the main camera: one looping source for music and one non-looping source for
 * effects. Init must run first, once GameRoot.instance.testData and Camera.main exist, because
 * every play method uses the sources and the dictionary that Init creates. The named Play wrappers
 * pass a category to PlayBGM or PlaySFX. Those assign the clip every time but start playback only
 * while sound is on. SwitchSound flips that flag and starts the pending music when sound is turned
 * back on.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Sound manager.
/// </summary>
public enum AudioCategory
{
    menuBGM,
    runningBGM,
    redBGM,
    yellowBGM,
    greenBGM,
    blueBGM,
    purpleBGM,
    failurBGM,
    swapSFX,
    powerTriggerSFX,
    powerInstantSFX,
    powerContinuEmergeSFX,
    powerContinuVanishSFX,
    powerDoorSFX,
    powerKeySFX,
    powerVortexSFX,
    powerFlowerSFX,
    powerFlowerWallSFX,
    powerLaserSFX,
    powerPerfMoveSFX,
    roleBlockedSFX
}

public class AudioMgr 
{
    /// <summary>
    /// Last clip actually started on either source; it is set only when Play is called, so music
    /// and effects overwrite each other here.
    /// </summary>
    public static AudioClip curClip;
    /// <summary>
    /// After Init every category has an entry, though the stored clip may be null; before Init the
    /// indexer throws KeyNotFoundException.
    /// </summary>
    public static Dictionary<AudioCategory, AudioClip> soundDict = new Dictionary<AudioCategory, AudioClip>();
    /// <summary>
    /// False until Init sets it; afterwards only SwitchSound changes it.
    /// </summary>
    private static bool _isSoundOn;
    public static bool isSoundOn
    {
        get
        {
            return _isSoundOn;
        }
    }
    /// <summary>
    /// Both sources are null until Init adds them, so any play call before Init throws
    /// NullReferenceException.
    /// </summary>
    private static AudioSource bgm;
    private static AudioSource sfx;
    private static byte inLaserNum;

    public static AudioClip GetAudioClip(AudioCategory category)
    {
        return soundDict[category];
    }

    public static void PlayRunningBGM()
    {
        PlayBGM(AudioCategory.runningBGM);
    }
    public static void PlayRedBgm()
    {
        PlayBGM(AudioCategory.redBGM);
    }
    public static void PlayYellowBgm()
    {
        PlayBGM(AudioCategory.yellowBGM);
    }
    public static void PlayGreenBgm()
    {
        PlayBGM(AudioCategory.greenBGM);
    }
    public static void PlayBlueBgm()
    {
        PlayBGM(AudioCategory.blueBGM);
    }
    public static void PlayPurpleBgm()
    {
        PlayBGM(AudioCategory.purpleBGM);
    }

    /// <summary>
    /// Plays a caller-supplied clip without a dictionary lookup, under the same sound-on rule as
    /// PlayBGM.
    /// </summary>
    public static void PlayRunningBGM(AudioClip clip)
    {
        bgm.clip = clip;
        if (isSoundOn)
        {
            bgm.Play();
            curClip = bgm.clip;
        }
    }

    public static void PlayMenuBGM()
    {
        PlayBGM(AudioCategory.menuBGM);
    }

    public static void PlayFailurBGM()
    {
        PlayBGM(AudioCategory.failurBGM);
    }

    /// <summary>
    /// Muting sets bgm.mute and drops the global listener volume to 0. Unmuting restores volume 1
    /// and, if the music source is idle, starts whatever clip PlayBGM assigned while sound was off.
    /// </summary>
    public static void SwitchSound(bool isMute)
    {
        bgm.mute = isMute;
        _isSoundOn = !isMute;
        // AudioListener.volume is global, so this also silences the sfx source even though only
        // bgm.mute is set.
        AudioListener.volume = isMute ? 0 : 1;
        if (isSoundOn && !bgm.isPlaying)
        {
            bgm.Play();
            curClip = bgm.clip;
        }
    }

    public static void PlaySwapSFX()
    {
        PlaySFX(AudioCategory.swapSFX);
    }

    public static void PlayPowerPerfMoveSFX()
    {
        PlaySFX(AudioCategory.powerPerfMoveSFX);
    }

    public static void PlayPowerKeySFX()
    {
        PlaySFX(AudioCategory.powerKeySFX);
    }

    public static void PlaypowerContinuEmergeSFX()
    {
        PlaySFX(AudioCategory.powerContinuEmergeSFX);
    }

    public static void Init()
    {
        // Sound starts enabled, so the first PlayBGM after Init plays at once.
        _isSoundOn = true;
        ///Sound Effect
        AddToSoundDict(AudioCategory.swapSFX, GameRoot.instance.testData.audioSwapSFX);
        AddToSoundDict(AudioCategory.powerTriggerSFX, GameRoot.instance.testData.audioPowerTriggerSFX);
        AddToSoundDict(AudioCategory.powerInstantSFX, GameRoot.instance.testData.audioPowerInstantSFX);
        AddToSoundDict(AudioCategory.powerContinuEmergeSFX, GameRoot.instance.testData.audioPowerContinuEmergeSFX);
        AddToSoundDict(AudioCategory.powerContinuVanishSFX, GameRoot.instance.testData.audioPowerContinuVanishSFX);
        AddToSoundDict(AudioCategory.powerDoorSFX, GameRoot.instance.testData.audioPowerDoorSFX);
        AddToSoundDict(AudioCategory.powerKeySFX, GameRoot.instance.testData.audioPowerKeySFX);
        AddToSoundDict(AudioCategory.powerVortexSFX, GameRoot.instance.testData.audioPowerVortexSFX);
        AddToSoundDict(AudioCategory.powerFlowerSFX, GameRoot.instance.testData.audioPowerFlowerSFX);
        AddToSoundDict(AudioCategory.powerFlowerWallSFX, GameRoot.instance.testData.audioPowerFlowerWallSFX);
        AddToSoundDict(AudioCategory.powerLaserSFX, GameRoot.instance.testData.audioPowerLaserSFX);
        AddToSoundDict(AudioCategory.powerPerfMoveSFX, GameRoot.instance.testData.audioPowerPerfMoveSFX);
        AddToSoundDict(AudioCategory.roleBlockedSFX, GameRoot.instance.testData.audioRoleBlockedSFX);
        ///BGM
        AddToSoundDict(AudioCategory.menuBGM, GameRoot.instance.testData.audioMenu);
        // runningBGM is registered with the same clip as greenBGM.
        AddToSoundDict(AudioCategory.runningBGM, GameRoot.instance.testData.audioGreen);
        AddToSoundDict(AudioCategory.redBGM, GameRoot.instance.testData.audioRed);
        AddToSoundDict(AudioCategory.yellowBGM, GameRoot.instance.testData.audioYellow);
        AddToSoundDict(AudioCategory.greenBGM, GameRoot.instance.testData.audioGreen);
        AddToSoundDict(AudioCategory.blueBGM, GameRoot.instance.testData.audioBlue);
        AddToSoundDict(AudioCategory.purpleBGM, GameRoot.instance.testData.audioPurple);
        AddToSoundDict(AudioCategory.failurBGM, GameRoot.instance.testData.auidoFailur);

        // Both sources sit on the main camera's GameObject; music loops, and effects play once.
        bgm = Camera.main.gameObject.AddComponent<AudioSource>();
        bgm.playOnAwake = false;
        bgm.loop = true;
        bgm.rolloffMode = AudioRolloffMode.Linear;
        sfx = Camera.main.gameObject.AddComponent<AudioSource>();
        sfx.playOnAwake = false;
        sfx.loop = false;
        sfx.rolloffMode = AudioRolloffMode.Linear;
    }

    private static void AddToSoundDict(AudioCategory category, AudioClip clip)
    {
        // A missing clip is still stored; the error naming the category is logged only when the
        // platform is the editor.
        if (clip == null && GameRoot.instance.platform == PlatForm.editor)
        {
            Debug.LogError("没有" + category + "的音频剪辑");
        }
        soundDict.Add(category, clip);
    }

    private static void PlayBGM(AudioCategory audio)
    {
        // The clip is assigned even while sound is off, so SwitchSound can start it later.
        bgm.clip = soundDict[audio];
        if (isSoundOn)
        {
            bgm.Play();
            curClip = bgm.clip;
        }
    }

    private static void PlaySFX(AudioCategory audio)
    {
        // All effects share one source, so a new effect replaces one that is still playing.
        sfx.clip = soundDict[audio];
        if (isSoundOn)
        {
            sfx.Play();
            curClip = sfx.clip;
        }
    }
}
