/*
 * Four kinds of actor, numbered 0 to 3 in declaration order.
 */
namespace PlatformBase
{
    public enum ActorKind
    {
        Item,
        RotatingTurbine,
        Shifter,
        Spawner,
    }
}
