/*
 * Four content states; Complete is value 0, so it is the default.
 */
namespace PlatformBase
{
    public enum ContentType
    {
        Complete,
        Incomplete,
        None,
        Unknown,
    }
}
