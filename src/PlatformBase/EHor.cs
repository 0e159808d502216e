namespace PlatformBase
{
    /// <summary>
    /// Which way a collider faces. The upper-case names are the same two values.
    /// </summary>
    public enum EHor
    {
        Left,
        Right,
        LEFT = Left,
        RIGHT = Right,
    }
}
