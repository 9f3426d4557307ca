/*
 * Plain data holder for a local 2D position, a CubeType and an integer group.
 */
using UnityEngine;

public class CubeInfo 
{
    public Vector2 localPosition;
    public CubeType type;
    public int group;
}
