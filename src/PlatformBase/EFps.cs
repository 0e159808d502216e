/*
 * Frame rates by value: fps60 casts to the integer 60 itself.
 */
namespace PlatformBase
{
    public enum EFps
    {
        fps60 = 60,
    }
}
