/*
 * Nine values numbered 0 to 8 in declared order; FLOOR, being 0, is the default.
 */
namespace PlatformBase
{
    public enum MoveSpeed
    {
        FLOOR,
        Fast,
        Medium,
        Normal,
        Slow,
        Stopped,
        WALL,
        WALL2,
        WALL3,
    }
}
