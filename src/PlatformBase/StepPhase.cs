/*
 * Two step phases: TO_DOWN, which is zero and the default, and TO_RIGHT.
 */
namespace PlatformBase
{
    public enum StepPhase
    {
        TO_DOWN,
        TO_RIGHT,
    }
}
