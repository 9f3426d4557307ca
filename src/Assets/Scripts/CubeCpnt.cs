using UnityEngine;

/// <summary>
/// 所有方块的基类
/// </summary>
public class CubeCpnt : MonoBehaviour
{
    public CubeType type;
    public int group;
}
