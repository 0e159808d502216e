/*
 * Six values numbered 0 to 5 in declared order; Fall, being 0, is the default.
 */
namespace PlatformBase
{
    public enum HeroFrame
    {
        Fall,
        Idle,
        Jump,
        StepA,
        StepB,
        StepMiddle,
    }
}
