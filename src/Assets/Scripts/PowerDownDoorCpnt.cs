using UnityEngine;

public class PowerDownDoorCpnt : CubeCpnt
{
    public void OpenDoor()
    {
    }
}
