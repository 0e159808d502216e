namespace PlatformBase
{
    /// <summary>
    /// Creature kinds of the movers a group symbol splits into: a super block adds large movers
    /// and a sticky block small ones (EnemyMover.SetDynamicBlock), so each is that variant's kind.
    /// </summary>
    public enum MoverKind
    {
        Large = 4 + (int)DynamicBlockVariant.Const_DynamicBlockSuper,
        Small = 4 + (int)DynamicBlockVariant.Const_DynamicBlockSticky,
    }
}
