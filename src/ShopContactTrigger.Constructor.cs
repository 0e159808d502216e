/*
 * Builds the shop trigger from the default and shop menu items, in that order.
 */
using PlatformBase;

public sealed partial class ShopContactTrigger
{
    public ShopContactTrigger(InfoCollisionActor shop, Gardener hero)
        : base(new IContactABRunItem[] { defaultMenuItem, shopMenuItem }, typeof(InfoCollisionActor), shop, hero)
    {
    }
}
