/// <summary>
/// Colour keys for cubes, with the same members and order as BGColor.
/// </summary>
public enum CubeColor
{
    Default,
    Red,
    Yellow,
    Green,
    Purple,
    Blue
}
