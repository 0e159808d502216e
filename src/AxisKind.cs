public enum AxisKind
{
    Horizontal,
    Vertical,
}
