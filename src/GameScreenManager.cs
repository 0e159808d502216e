/*
 * Screen manager that creates a menu input state and allows a network session only when gameplay
 * is not the top screen. It also draws screen-helper and camera messages over all screens.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using PlatformanceBase;
using Base;

public sealed class GameScreenManager : ScreenManager
{
    public GameScreenManager(Microsoft.Xna.Framework.Game game)
        : base(game)
    {

    }
    
    public override Base.InputState CreateInputState() 
    {
        return new MenuInputState(this);
    }
    
    public override bool NetworkSessionCreationIsAllowed() 
    {
		// Returns true only when at least one screen exists and the top one is not exactly a
		// GameplayScreen. An empty stack gives false. Because the test uses GetType, a subclass of
		// GameplayScreen counts as another screen.
		if(screens.Count > 0 && screens[screens.Count - 1].GetType() != typeof(TreasureHunt.GameplayScreen))
		{
			return true;
		}

     	return false;
    }

    public override void Draw(GameTime gameTime)
    {
        // Let the base ScreenManager draw all screens
        base.Draw(gameTime);

        // Drawing messages
        ServiceLocator.GetScreenHelper().DrawMessage(gameTime);
        // The messages are drawn after base.Draw, so they appear above every screen.
        ServiceLocator.GetCameraController().DrawMessage(gameTime);
    }
}
