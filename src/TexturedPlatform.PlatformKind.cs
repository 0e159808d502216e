public partial class TexturedPlatform
{
    /// <summary>
    /// Nine platform kinds numbered 0 to 8; Plain, zero, is the default.
    /// </summary>
    public enum PlatformKind
    {
        Plain,
        Ground,
        Linear,
        LinearSpecial,
        Sliding,
        Circular,
        Animated,
        ChaserA,
        ChaserB
    }
}
