using PlatformBase;
using Base;
using Microsoft.Xna.Framework;

//	Actually just static actions for the contact trigger
public sealed class MemberIconContactTrigger : PlatformBase.HeroContactTrigger
{
	/// <summary>
	/// Generic information
	/// </summary>
	static DescriptionMenuItem actionInformation = new DescriptionMenuItem(ServiceLocator.GetDynamicMenuManager(), null, null, null, null);
	/// <summary>
	/// Shows the intro screen; its second action takes the member's reward (GameConfig.Activate).
	/// </summary>
	static DescriptionMenuItem actionUnlock = new DescriptionMenuItem(ServiceLocator.GetDynamicMenuManager(), StringTable.GetLocalizedString(2071826892), null, ShowIntroScreen, GameConfig.Activate);

	public MemberIconContactTrigger(GameConfig icon, Gardener gardener, GardenModel gardenModel, MemberModel memberModel)
		: base(new IContactABRunItem[] { actionInformation, actionUnlock }, typeof(GameConfig), icon, gardener)
	{
	}

	/// <summary>
	/// Opens a six-column grid with 150 by 150 cells, centred on screen, for the player who
	/// triggered it.
	/// </summary>
	static void ShowIntroScreen(PlayerIndex? i_playerNb, IDescriptible i_sender, HeroBase i_character)
	{
		IMenuEntriesLayouter layouter = new GridMenuLayouter(6, 150, 150, ScreenLayout.ScreenCenter);
		ServiceLocator.GetDynamicMenuManager().ScreenManager.AddScreen(new IntroScreen(layouter), i_playerNb);
	}
}
