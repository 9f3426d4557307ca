/*
 * A solid block that OpenDoor removes by disabling its collider, playing the open animation on its
 * first child's first child and playing a sound. Re-enabling the block restores only the collider.
 */
using UnityEngine;

/// <summary>
/// 瞬间障碍：像墙一样挡住角色，触发器被碰到后立即打开
/// </summary>
public class PowerDownBlockInstant : CubeCpnt
{
    private BoxCollider2D box;
    private AudioSource audioSource;

    void Awake()
    {
        box = GetComponent<BoxCollider2D>();
        audioSource = AddSound(AudioCategory.powerInstantSFX);
    }

    void OnEnable()
    {
        box.enabled = true;
    }

    public void OpenDoor()
    {
        box.enabled = false;
        transform.GetChild(0).GetChild(0).GetComponent<SkeletonAnimation>().state.SetAnimation(0, "open", false);
        audioSource.Play();
    }
}
