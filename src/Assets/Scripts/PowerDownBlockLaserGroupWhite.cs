using UnityEngine;

public class PowerDownBlockLaserGroupWhite : CubeCpnt
{
}
