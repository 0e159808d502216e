/*
 * Steps through the main menu with the arrow keys and Enter, checking the type of the screen that
 * each path opens. Choose feeds presses to a screen and returns whatever is last on the manager's
 * stack. The open helper then removes that screen, so the menu is on top again for the next path.
 */
using System;
using System.Linq;
using Base;
using Microsoft.Xna.Framework.Input;
using Xunit;

/// <summary>
/// The main menu's entries open their screens, as the player reaches them with the keys.
/// </summary>
public class MainMenuTests
{
    static GameScreen Choose(GameScreen menu, params Keys[] keys)
    {
        foreach (Keys key in keys)
            menu.HandleInput(TestGame.Press(key));
        // This is the screen an entry pushed, or the menu itself if nothing opened.
        return GameStateManagementGame.screenManager.GetScreens().Last();
    }

    [Fact]
    public void EachMainMenuEntryOpensItsScreen()
    {
        TestGame.Run(game =>
        {
            ScreenManager manager = GameStateManagementGame.screenManager;
            // The shared manager is emptied first, so Last() can only be the menu or a screen it
            // opened.
            foreach (GameScreen screen in manager.GetScreens())
                manager.RemoveScreen(screen);
            // The menu as MainGame builds it (the class is internal to the game).
            GameScreen mainMenu = (GameScreen)Activator.CreateInstance(typeof(MainGame).Assembly.GetType("MainMenuScreen3"),
                new GridMenuLayouter(1, 180, 180, ScreenLayout.PrimaryButtonPosition));
            manager.AddScreen(mainMenu, Microsoft.Xna.Framework.PlayerIndex.One);

            Func<Keys[], Type> open = keys =>
            {
                GameScreen opened = Choose(mainMenu, keys);
                manager.RemoveScreen(opened);
                return opened.GetType();
            };
            Assert.Equal("MainMenuScreen2", open(new[] { Keys.Enter }).Name);
            // The selection is not reset between paths: each Down moves on from where the last
            // path left it, so the same keys open different screens here and on the next line.
            Assert.Equal("MainMenuScreen", open(new[] { Keys.Down, Keys.Enter }).Name);
            Assert.Equal("DebugMenuScreen", open(new[] { Keys.Down, Keys.Enter }).Name);
            Assert.Equal("InstructionsScreen", open(new[] { Keys.Down, Keys.Down, Keys.Enter }).Name);

            // Up, Enter, starting from where the instructions path left the selection, reaches the
            // extras menu, which stays open for the nested checks.
            GameScreen extras = Choose(mainMenu, Keys.Up, Keys.Enter);
            Assert.Equal("ExtrasMenuScreen", extras.GetType().Name);
            Assert.Equal("AboutScreen", Choose(extras, Keys.Enter).GetType().Name);
            // The about screen is removed, so the next Choose on extras returns the highscore
            // screen and not this leftover.
            manager.RemoveScreen(manager.GetScreens().Last());
            Assert.Equal("HighscoreScreen", Choose(extras, Keys.Right, Keys.Enter).GetType().Name);
        });
    }
}
