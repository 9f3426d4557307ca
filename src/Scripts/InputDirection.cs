public enum InputDirection
{
    up,
    down,
    left,
    right,
    center
}
