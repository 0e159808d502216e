/// <summary>
/// Six stat kinds numbered 0 to 5; Primary is the default.
/// </summary>
public enum StatKind
{
    Primary,
    Secondary,
    Minimum,
    Maximum,
    Average,
    Speed,
}
