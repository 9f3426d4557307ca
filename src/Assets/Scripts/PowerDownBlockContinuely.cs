using UnityEngine;

public class PowerDownBlockContinuely : CubeCpnt
{
}
