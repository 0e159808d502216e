/*
 * Three step kinds; ACCELERATE is zero, so an unset field holds it.
 */
namespace PlatformBase
{
    public enum StepKind
    {
        ACCELERATE,
        QUADR_ROUND,
        UNIFORM,
    }
}
