/*
 * Five values numbered 0 to 4 in declared order; DEFAULT, being 0, is what an unset field holds.
 */
namespace PlatformBase
{
    public enum OscillationState
    {
        DEFAULT,
        FINISH,
        FULL_INCREMENT,
        NORMAL_DECREMENT,
        NORMAL_INCEMENT,
    }
}
