/*
 * A contact trigger for AnimatedCollisionActor that offers one menu option; choosing it opens the
 * startup help pages for the hero. The option is a static field, so every trigger instance offers
 * the same menu item object.
 */
using Microsoft.Xna.Framework;

using Base;
using PlatformBase;

public sealed class ShopContactTrigger2 : HeroContactTrigger
{
	/// <summary>
	/// Built when the type is first initialized, so GetDynamicMenuManager is called at that moment.
	/// </summary>
	private static DescriptionMenuItem GrotMenuOption = new DescriptionMenuItem(
		ServiceLocator.GetDynamicMenuManager(), "Treasure Hunt", null,
		new MenuAction(GrotReward),
		null
		);

	public ShopContactTrigger2(AnimatedCollisionActor grot, Gardener hero)
		: base(new IContactABRunItem[] { GrotMenuOption }, typeof(AnimatedCollisionActor), grot, hero)
	{
	}

	private static void GrotReward(PlayerIndex? index, IDescriptible descr, HeroBase b)
	{
		// The action expects a Gardener. Any other HeroBase makes this cast throw
		// InvalidCastException.
		Gardener hero = (Gardener)b;
		HelpPagesScreen.ShowStartupHelp(ServiceLocator.GetDynamicMenuManager().ScreenManager, index, hero);
	}

	private sealed class ContactState
	{
		public IDescriptible Target;
		public Gardener Hero;

		public ContactState()
		{
		}
	}
}
