namespace PlatformBase
{
    public enum AttackCategory
    {
        // The four tool slots, in the order of the direction keys up, right, down, left.
        Sword,
        Fire,
        Ice,
        Bat,
        None,
    }
}
