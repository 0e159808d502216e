/*
 * Lists four states; Falling comes first, so it is zero and the default.
 */
namespace PlatformBase
{
    public enum PossibleStates
    {
        Falling,
        Jumping,
        Standing,
        Walking,
    }
}
