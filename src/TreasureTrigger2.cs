/*
 * A hero-contact trigger for a pickup. Every instance shares one static description menu item,
 * created once when the class is first used.
 */
using Base;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using PlatformBase;

public sealed class TreasureTrigger2 : HeroContactTrigger
{
    private static DescriptionMenuItem menuElement = new DescriptionMenuItem(ServiceLocator.GetDynamicMenuManager(), null, null, null, null);

    public TreasureTrigger2(PickupActor pickup, Gardener gardener)
        : base(new IContactABRunItem[] { menuElement }, typeof(PickupActor), pickup, gardener)
    {
    }
}
