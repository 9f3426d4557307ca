/*
 * Teleports a role that enters this vortex to target_Vortex and sets isInVortex, so the target
 * does not send it straight back. The target remembers the role as arriving and clears the flag
 * when that role leaves it. Each vortex needs its own target_Vortex set to work as an entrance.
 */
using UnityEngine;

/// <summary>
/// 漩涡：角色进入一个漩涡后从另一个出来，穿过时不能交换
/// </summary>
public class PowerDownVortex : CubeCpnt
{
    public Transform target_Vortex;

    //从这个漩涡出来的角色
    private RoleCpnt arriving;
    private AudioSource audioSource;

    void Awake()
    {
        audioSource = AddSound(AudioCategory.powerVortexSFX);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        RoleCpnt role = other.GetComponent<RoleCpnt>();
        if (role == null || role.isInVortex || target_Vortex == null)
        {
            return;
        }
        role.isInVortex = true;
        // The target must carry a PowerDownVortex, or GetComponent gives null here.
        target_Vortex.GetComponent<PowerDownVortex>().arriving = role;
        //角色身体的中心对准另一个漩涡
        Vector3 target = target_Vortex.position;
        // With a collider offset.y of 0.24 and lossyScale.y of 1, a target at y 5 puts the role's
        // pivot at 4.76, which centres the collider on the target.
        role.transform.position = new Vector3(target.x, target.y - other.offset.y * role.transform.lossyScale.y, role.transform.position.z);
        audioSource.Play();
    }

    void OnTriggerExit2D(Collider2D other)
    {
        RoleCpnt role = other.GetComponent<RoleCpnt>();
        // Leaving any other vortex, including the entrance just after the teleport, leaves the
        // flag set.
        if (role != null && role == arriving)
        {
            role.isInVortex = false;
            arriving = null;
        }
    }
}
