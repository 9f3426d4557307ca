/// <summary>
/// Bonus label kinds; PowerColorCpnt flushes the ChangeMode total on a colour change.
/// </summary>
public enum LabelType
{
    PerfectMove,
    ChangeMode
}
