using UnityEngine;

public class PowerDownVortex : CubeCpnt
{
    public Transform target_Vortex;
}
