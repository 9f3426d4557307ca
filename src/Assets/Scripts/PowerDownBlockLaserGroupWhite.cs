/*
 * While a collider whose object has a RoleCpnt is inside this trigger, that role is flagged as in
 * the laser. The laser sound plays on each entry, and leaving clears the flag.
 */
using UnityEngine;

/// <summary>
/// 白色激光：站在激光里的角色被标记，不能交换
/// </summary>
public class PowerDownBlockLaserGroupWhite : CubeCpnt
{
    private AudioSource audioSource;

    void Awake()
    {
        audioSource = AddSound(AudioCategory.powerLaserSFX);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        RoleCpnt role = other.GetComponent<RoleCpnt>();
        if (role != null)
        {
            role.SetInLaser(true);
            audioSource.Play();
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        RoleCpnt role = other.GetComponent<RoleCpnt>();
        if (role != null)
        {
            // The flag is cleared even if another laser still overlaps the role.
            role.SetInLaser(false);
        }
    }
}
