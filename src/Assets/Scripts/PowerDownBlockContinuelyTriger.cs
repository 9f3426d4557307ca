using UnityEngine;

public class PowerDownBlockContinuelyTriger : CubeCpnt
{
    public PowerDownBlockContinuely block;
}
