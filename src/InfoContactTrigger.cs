/*
 * Info action for guards. It shows post-shop help, saves the session, and writes the hero's coin
 * count into the static text that GuardActor shows while the hero stays in contact.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Base;
using PlatformBase;

public sealed partial class InfoContactTrigger : HeroContactTrigger
{

	/// <summary>
	/// The menu label comes from StringTable.
	/// </summary>
	private static DescriptionMenuItem infoMenuItem = new DescriptionMenuItem(ServiceLocator.GetDynamicMenuManager(), StringTable.dsy(2071833899), (string) null, new MenuAction(OnInfo), (MenuAction) null);

    private static void OnInfo(System.Nullable<Microsoft.Xna.Framework.PlayerIndex> playerIndex, Base.IDescriptible descriptibleParameter, PlatformBase.HeroBase heroBaseParameter) 
    {
        // Help is shown first. Then the session is saved, and the hero's coins are the amount in
        // the guard's text.
        HelpPagesScreen.ShowPostShopHelp(ServiceLocator.GetDynamicMenuManager().ScreenManager, playerIndex, (Gardener) heroBaseParameter);

        GameDataStorage.SaveSessionAndGetPath(((Gardener) heroBaseParameter).GetCurrentScene());
        string playerPrice = ((Gardener) heroBaseParameter).GetCoins().ToString();
        // Example: 250 coins gives "Your dough: 250 DT". GuardActor puts back its default text
        // once contact ends.
        GuardActor.CurrentDescription = (string) "Your dough: " + playerPrice + (string) " DT";
        
        MusicPlayer.Audio.PlaySoundEffect(58);
    }
}
