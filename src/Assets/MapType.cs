/// <summary>
/// Game modes named by colour; the camera speed and the spawned maps follow the current mode.
/// </summary>
public enum MapType
{
    Initial,
    Default,
    Red,
    Green,
    Yellow,
    Blue,
    Purple,
    Test
}
