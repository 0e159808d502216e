namespace PlatformBase
{
    /// <summary>
    /// The value is the mover pool offset: a mover spawns from pool 40 + variant, that is creature
    /// kind 4 + variant, so a static block's board symbol 7 spawns a static block again.
    /// </summary>
    public enum DynamicBlockVariant
    {
        Const_DynamicBlockNormal = 0,
        Const_DynamicBlockSticky = 1,
        Const_DynamicBlockSuper = 2,
        Const_DynamicBlockStatic = 3,
    }
}
