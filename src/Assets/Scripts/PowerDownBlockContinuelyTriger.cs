/*
 * Calls the linked block's Emerge and plays the emerge sound the first time the player enters
 * after each enable. With no block linked, it does nothing.
 */
using UnityEngine;

/// <summary>
/// 持续障碍的触发器
/// </summary>
public class PowerDownBlockContinuelyTriger : CubeCpnt
{
    public PowerDownBlockContinuely block;

    private bool isTriggered;

    void OnEnable()
    {
        isTriggered = false;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag != "Player" || isTriggered || block == null)
        {
            return;
        }
        isTriggered = true;
        block.Emerge();
        AudioMgr.PlaypowerContinuEmergeSFX();
    }
}
