/*
 * Holds no state; its only member is a public parameterless constructor.
 */
namespace PlatformBase
{
    public class BBFlopwards
    {
        public BBFlopwards() { }
    }
}
