public sealed partial class SpinningPlatform
{
    /// <summary>
    /// Four platform kinds numbered 0 to 3; First is the default value.
    /// </summary>
    public enum PlatformKind
    {
        First,
        Second,
        Third,
        Fourth
    }
}
