/*
 * On player contact, gives that role one key, plays the key sound and raises keyEvent for any
 * subscribers. It then deactivates itself, so it fires once until reactivated.
 */
using UnityEngine;

/// <summary>
/// 钥匙：角色碰到后带上钥匙，打开门
/// </summary>
public class PowerDownDoorKeyCpnt : CubeCpnt
{
    public delegate void VoidFunc();
    public event VoidFunc keyEvent;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag != "Player")
        {
            return;
        }
        other.GetComponent<RoleCpnt>().KeyNum(1);
        AudioMgr.PlayPowerKeySFX();
        if (keyEvent != null)
        {
            keyEvent();
        }
        gameObject.SetActive(false);
    }
}
