using UnityEngine;

public class PowerDownBlockLaserGroupBlack : CubeCpnt
{
}
