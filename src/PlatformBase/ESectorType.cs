/*
 * Two sector kinds: foodAnimation is value 0, sectorParallax is 1.
 */
namespace PlatformBase
{
    public enum ESectorType
    {
        foodAnimation,
        sectorParallax,
    }
}
