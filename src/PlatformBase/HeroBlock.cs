/*
 * An enum with no named values, so only its default, 0, exists by name.
 */
namespace PlatformBase
{
    public enum HeroBlock
    {

    }
}
