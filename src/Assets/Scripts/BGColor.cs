/// <summary>
/// Background colour keys; BGCpnt maps the current mode onto one by matching member name.
/// </summary>
public enum BGColor
{
    Default,
    Red,
    Yellow,
    Green,
    Purple,
    Blue
}
