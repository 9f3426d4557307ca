using UnityEngine;

public class PowerDownBlockInstantTrigger : CubeCpnt
{
    public delegate void VoidFunc();
    public event VoidFunc eventTrigger;
}
