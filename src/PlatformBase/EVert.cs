/*
 * Collider.Direction aims up or down for Up and Down; None keeps the facing.
 */
namespace PlatformBase
{
    public enum EVert
    {
        Down,
        None,
        Up,
    }
}
