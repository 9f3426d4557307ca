/// <summary>
/// Chosen with --mode in the player; Debug when not given.
/// </summary>
public enum DevelopMode
{
    Debug,
    Release,
    Test
}
