using UnityEngine;

public class PowerDownDoorKeyCpnt : CubeCpnt
{
    public delegate void VoidFunc();
    public event VoidFunc keyEvent;
}
