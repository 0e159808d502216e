/*
 * Holds no state; its only member is a public parameterless constructor.
 */
namespace PlatformBase
{
    public class BBRewards
    {
        public BBRewards() { }
    }
}
