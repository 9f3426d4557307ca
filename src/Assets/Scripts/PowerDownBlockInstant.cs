using UnityEngine;

public class PowerDownBlockInstant : CubeCpnt
{
    public void OpenDoor()
    {
    }
}
