public sealed partial class PlatformObstacle
{
    /// <summary>
    /// Nested in PlatformObstacle; Primary is zero, the value of an unset field.
    /// </summary>
    public enum ObstacleKind
    {
        Primary,
        Secondary
    }
}
