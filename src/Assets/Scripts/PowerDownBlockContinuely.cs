/*
 * Drives a wall built from this object's children. The children start hidden whenever the object
 * is enabled. Emerge shows them as passable triggers playing the emerge animation on layer 1, and
 * after emergeTime seconds a coroutine turns them into solid colliders back in idle. If the object
 * is deactivated before then, the coroutine stops, and the next OnEnable hides the walls again.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 持续障碍：触发后墙逐渐出现，出现过程中（Animator第1层CubeAnimEmerge状态）角色可以穿过，出现后挡住角色
/// </summary>
public class PowerDownBlockContinuely : CubeCpnt
{
    /// <summary>
    /// Seconds the walls stay passable; 1 unless set on the object.
    /// </summary>
    public float emergeTime = 1f;

    void OnEnable()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    public void Emerge()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform wall = transform.GetChild(i);
            wall.gameObject.SetActive(true);
            wall.GetComponent<BoxCollider2D>().isTrigger = true;
            wall.GetComponent<Animator>().Play("CubeAnimEmerge", 1);
        }
        StartCoroutine(Emerged());
    }

    IEnumerator Emerged()
    {
        yield return new WaitForSeconds(emergeTime);
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform wall = transform.GetChild(i);
            wall.GetComponent<BoxCollider2D>().isTrigger = false;
            wall.GetComponent<Animator>().Play("CubeAnimIdle", 1);
        }
    }
}
