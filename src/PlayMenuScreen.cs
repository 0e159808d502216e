/*
 * Single-entry menu with a pulsing play icon. Choosing the icon and cancelling both replace the
 * screens with the main menu through a loading screen.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using Base;
using PlatformanceBase;

sealed class PlayMenuScreen : MenuScreen
{
    Hero m_hero;
    Difficulty m_difficulty;
    int m_minutes;
    int m_seconds;

    public PlayMenuScreen(IMenuEntriesLayouter menuEntriesLayouter, Difficulty difficulty, Hero hero)
        : base(menuEntriesLayouter)
    {
        m_hero = hero;
        m_difficulty = difficulty;
        // Play time is read once, when the screen is built.
        Time.Get(out m_minutes, out m_seconds);
    }

    /*****************************************************************************/
    /*****************************************************************************/
    /*****************************************************************************/

    public override void LoadContent()
    {
        base.LoadContent();

        // Both icon textures take their paths from the string table.
        MenuEntryIcon playItem = new MenuEntryIcon(
            Content.Load<Texture2D>(StringTable.dsy(2071799856)),
            Content.Load<Texture2D>(StringTable.dsy(2071792695)));
        playItem.IsPulsing = true;
        playItem.Selected += PlaySelected;
        MenuEntries.Add(playItem);
    }

    void PlaySelected(object sender, PlayerIndexEventArgs e)
    {
        LoadMainMenu();
    }

    protected override void OnCancel(PlayerIndex playerIndex)
    {
        LoadMainMenu();
    }

    void LoadMainMenu()
    {
        IMenuEntriesLayouter menuEntriesLayouter;
        // Trial mode changes only the grid's slot position; the 6, 150 and 150 arguments stay the
        // same.
        if (GameStateManagementGame.IsTrialMode())
            menuEntriesLayouter = new GridMenuLayouter(6, 150, 150, ScreenLayout.ThirdSlotPosition);
        else
            menuEntriesLayouter = new GridMenuLayouter(6, 150, 150, ScreenLayout.SecondSlotPosition);

        // The new screens are given as an animated background followed by MainMenuScreen3.
        LoadingScreen.Load(ScreenManager, false, null, string.Empty, @"Fonts\GameFont",
            new GameScreen[] { new AnimatedBackgroundScreen(), new MainMenuScreen3(menuEntriesLayouter) });
    }

    /*****************************************************************************/
    /*****************************************************************************/
    /*****************************************************************************/

    public override void Draw(GameTime gameTime)
    {
        base.Draw(gameTime);
    }
}
