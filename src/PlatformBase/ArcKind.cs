/*
 * ArcPlatform.GetPictureName appends a kind's number to its vein picture name.
 */
namespace PlatformBase
{
    public enum ArcKind
    {

    }
}
