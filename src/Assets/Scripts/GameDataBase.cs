/*
 * Serializable container for one player's tuning values, audio clips, score tallies and combo and
 * scoring constants. GameRoot keeps one instance as testData and reads and updates its counters
 * during play.
 */
using System;
using UnityEngine;
[Serializable]
public class GameDataBase 
{

    /// <summary>
    /// ComboHit in GameRoot returns early while this is 0, so no combo is counted until it is
    /// incremented elsewhere.
    /// </summary>
    public int playedNum = 0;
    public int playedNumForAds = 0;
    public bool purchaseAD = false;//购买广告
    //roleMotion value
    public float roleRedSpeed;
    public float roleGreenSpeed;
    public float roleBlueSpeed;
    public float roleYellowSpeed;
    public float rolePurpleSpeed;
    public float roleDefaultSpeed;
    public float roleRedAnimSpeed;
    public float roleGreenAnimSpeed;
    public float roleBlueAnimSpeed;
    public float roleYellowAnimSpeed;
    public float rolePurpleAnimSpeed;
    public float roleDefaultAnimSpeed;
    //cameraColorChange value
    public float cameraRedSpeed;
    public float cameraGreenSpeed;
    public float cameraBlueSpeed;
    public float cameraYellowSpeed;
    public float cameraPurpleSpeed;
    public float cameraDefaultSpeed;

    public float cameraMenuSpeed;
    //AudioClip
    public AudioClip audioRed;
    public AudioClip audioGreen;
    public AudioClip audioBlue;
    public AudioClip audioYellow;
    public AudioClip audioPurple;
    public AudioClip audioMenu;
    public AudioClip auidoFailur;

    public AudioClip audioSwapSFX;
    public AudioClip audioPowerTriggerSFX;
    public AudioClip audioPowerInstantSFX;
    public AudioClip audioPowerContinuEmergeSFX;
    public AudioClip audioPowerContinuVanishSFX;
    public AudioClip audioPowerDoorSFX;
    public AudioClip audioPowerKeySFX;
    public AudioClip audioPowerVortexSFX;
    public AudioClip audioPowerFlowerSFX;
    public AudioClip audioPowerFlowerWallSFX;
    public AudioClip audioPowerLaserSFX;
    public AudioClip audioPowerPerfMoveSFX;
    public AudioClip audioRoleBlockedSFX;

    //accountScore
    public int meters = 0;
    /// <summary>
    /// DetectCombo adds each finished combo's hit count here. ResetData clears it.
    /// </summary>
    public int totalComboHit = 0;
    public int changeModeNum = 0;
    public int topMeter = 0;
    public int goldLeafNum = 0;
    public int totalScore;
    public int topScore = 0;

    //combo
    public float comboIntervalTime = 1f;//combo的时间间隔，即小于一定时间就会使combo发生
    public float perfectTurnIntervalTime = 0.1f;//每一次拐弯与上一次之间的时间差距小于该值可视为perfect转弯

    public int meterMultipleNum = 10;//每一米的分数
    /// <summary>
    /// AccountScore multiplies totalComboHit by this value. For example, 3 hits give 1200 points.
    /// </summary>
    public int comboMultipleNum = 400;//每一次连击的分数
    public int changeModeMultipleNum = 300;//每一次换色的分数


}
