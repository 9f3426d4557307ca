/*
 * Plays its sound and raises eventTrigger the first time the player enters after each enable.
 * Without subscribers, only the sound plays.
 */
using UnityEngine;

/// <summary>
/// 瞬间障碍的触发器
/// </summary>
public class PowerDownBlockInstantTrigger : CubeCpnt
{
    public delegate void VoidFunc();
    public event VoidFunc eventTrigger;

    private bool isTriggered;
    private AudioSource audioSource;

    void Awake()
    {
        audioSource = AddSound(AudioCategory.powerTriggerSFX);
    }

    void OnEnable()
    {
        isTriggered = false;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag != "Player" || isTriggered)
        {
            return;
        }
        // Set before the sound and handlers run, so any further entry while this object stays
        // enabled is ignored.
        isTriggered = true;
        audioSource.Play();
        if (eventTrigger != null)
        {
            eventTrigger();
        }
    }
}
