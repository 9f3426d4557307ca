/*
 * Base class for every level block. It records the block's CubeType and group, and gives
 * subclasses AddSound, which attaches a new non-looping, fully 2D AudioSource loaded with one
 * category's clip on each call.
 */
using UnityEngine;

/// <summary>
/// 所有方块的基类
/// </summary>
public class CubeCpnt : MonoBehaviour
{
    public CubeType type;
    public int group;

    //方块自己的音效
    protected AudioSource AddSound(AudioCategory category)
    {
        AudioSource audioSource = gameObject.AddComponent<AudioSource>();
        audioSource.clip = AudioMgr.GetAudioClip(category);
        audioSource.spatialBlend = 0;
        audioSource.loop = false;
        audioSource.playOnAwake = false;
        return audioSource;
    }
}
