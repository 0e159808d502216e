/*
 * Shop contact action: choosing Shop pushes an IntroScreen with a grid layout centered on screen,
 * for the player who chose it. defaultMenuItem has no label and no actions.
 */
using PlatformBase;
using Base;

public sealed partial class ShopContactTrigger : HeroContactTrigger
{
	private static DescriptionMenuItem defaultMenuItem = new DescriptionMenuItem(ServiceLocator.GetDynamicMenuManager(), (string) null, (string) null, (MenuAction) null, (MenuAction) null);
	private static DescriptionMenuItem shopMenuItem = new DescriptionMenuItem(ServiceLocator.GetDynamicMenuManager(), (string) "Shop", (string) null, new MenuAction(OpenShop), (MenuAction) null);
    
	private static void OpenShop(System.Nullable<Microsoft.Xna.Framework.PlayerIndex> playerIndex, Base.IDescriptible target, PlatformBase.HeroBase hero) 
    {
        // The layouter is centered on screen, unlike the tertiary button position used in
        // ExtrasMenuScreen.
        IMenuEntriesLayouter gridMenuLayouter = new GridMenuLayouter(6, 150, 150, ScreenLayout.ScreenCenter);
        ServiceLocator.GetDynamicMenuManager().ScreenManager.AddScreen(new IntroScreen(gridMenuLayouter), playerIndex);
    }
}
