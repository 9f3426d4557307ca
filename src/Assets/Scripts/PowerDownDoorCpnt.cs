/*
 * A wall-layer solid block that OpenDoor turns into a trigger on layer 0, with an animation and a
 * sound. Each player entering the open door then loses one key. OnEnable restores the saved layer
 * and the solid collider.
 */
using UnityEngine;

/// <summary>
/// 门：像墙一样挡住角色，钥匙被拿到后打开；带钥匙的角色穿过打开的门时交出钥匙
/// </summary>
public class PowerDownDoorCpnt : CubeCpnt
{
    private BoxCollider2D box;
    private int wallLayer;
    private AudioSource audioSource;

    void Awake()
    {
        box = GetComponent<BoxCollider2D>();
        // Saved so OnEnable can restore the layer after OpenDoor has moved the door to layer 0.
        wallLayer = gameObject.layer;
        audioSource = AddSound(AudioCategory.powerDoorSFX);
    }

    void OnEnable()
    {
        gameObject.layer = wallLayer;
        box.isTrigger = false;
    }

    public void OpenDoor()
    {
        //离开墙的层，角色的射线不再检测到门
        gameObject.layer = 0;
        box.isTrigger = true;
        transform.GetChild(0).GetChild(0).GetComponent<SkeletonAnimation>().state.SetAnimation(0, "open", false);
        audioSource.Play();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            // This only fires once the door is open, because the collider is solid until then;
            // each entry takes one key, so the same role passing twice gives up two.
            other.GetComponent<RoleCpnt>().KeyNum(-1);
        }
    }
}
