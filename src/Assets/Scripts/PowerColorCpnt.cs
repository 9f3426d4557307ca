using UnityEngine;

public class PowerColorCpnt : CubeCpnt
{
}
