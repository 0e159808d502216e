/*
 * Popup pause menu. Constructing it pauses music and game time, and cancelling resumes both.
 * LoadContent builds entries whose handlers open key bindings, toggle debug drawing or ask to
 * quit. Accepting quit stops the music and loads the main menu through the loading screen. Update
 * removes a buy-game entry once trial mode ends, and Draw dims the screens below before drawing
 * the menu.
 */
using System.Collections.Generic;
using Base;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

/// <summary>
/// The pause menu comes up over the top of the game,
/// giving the player options to resume or quit.
/// </summary>
sealed class PauseMenuScreen : BuyGameMenuScreen
{
    VolumeMenuEntry offMusic;
    ToggleMenuEntry noSkin;
    MenuEntryText buyGameEntry;
    /// <summary>
    /// Passed to the skin toggle entry.
    /// </summary>
    Gardener m_dungeon;

    #region Initialization

    /// <summary>
    /// Constructor.
    /// </summary>
    public PauseMenuScreen(IMenuEntriesLayouter layouter, Gardener dungeon) : base(layouter)
    {
        // Pausing happens at construction, before any content loads. OnCancel undoes it.
        m_dungeon = dungeon;
        PlatformanceBase.PlatformanceBaseAudio.Instance.PauseMusic();
        Time.Pause();
        (this as MenuScreen).IsPopup = true;
    }


    /// <summary>
    /// Load graphics content for the menu.
    /// </summary>
    public override void LoadContent()
    {
        base.LoadContent();
        // Every entry loads the same "gui" font.
        MenuEntryText resumeGame = new MenuEntryText(StringTable.dsy(2071823895), Content.Load<SpriteFont>((string) "gui"), 22);
        
        offMusic = new VolumeMenuEntry(Content.Load<SpriteFont>((string) "gui"), 22);
        noSkin = new ToggleMenuEntry(Content.Load<SpriteFont>((string) "gui"), 22, m_dungeon);
        
        MenuEntryText quitGame = new MenuEntryText(StringTable.dsy(2071823929), Content.Load<SpriteFont>((string) "gui"), 22);
        MenuEntryText offDebug = new MenuEntryText(StringTable.dsy(2071823913), Content.Load<SpriteFont>((string) "gui"), 22);
        MenuEntryText keyBindings = new MenuEntryText(StringTable.dsy(2071823952), Content.Load<SpriteFont>((string) "gui"), 22);
        
        // Resume is wired to the base cancel handler.
        resumeGame.Selected += base.OnCancel;
        quitGame.Selected += OnQuitGame;
        offDebug.Selected += OnToggleDebugSelected;
        keyBindings.Selected += OnKeyBindings;
        
        // Add entries to the menu.
        base.MenuEntries.Add(resumeGame);
        // The add order sets the menu order: resume, music volume, skin toggle, key bindings,
        // quit.
        base.MenuEntries.Add(offMusic);
        base.MenuEntries.Add(noSkin);
        base.MenuEntries.Add(keyBindings);
        base.MenuEntries.Add(quitGame);
    }


    private void OnQuitGame(object sender, PlayerIndexEventArgs e)
    {
        MessageMenuScreen confirmation = new MessageMenuScreen(StringTable.dsy(2071823940), (string) "gui");
        // Quitting happens only through the confirmation's Accepted event, so dismissing the
        // message keeps the game running.
        confirmation.Accepted += OnQuitGameAccepted;

        // The confirmation is pushed for the controlling player, not for the player named in the
        // event.
        base.ScreenManager.AddScreen(confirmation, base.ControllingPlayer);
    }

    private void OnKeyBindings(object sender, PlayerIndexEventArgs e)
    {
        IMenuEntriesLayouter gridMenuLayouter = new GridMenuLayouter(1, 180, 180, ScreenLayout.PrimaryButtonPosition);
        base.ScreenManager.AddScreen(new KeyBindingsScreen((IMenuEntriesLayouter) gridMenuLayouter), e.PlayerIndex);
    }

    /// <summary>
    /// Resumes the music and the game time when the menu is cancelled.
    /// </summary>
    protected override void OnCancel(Microsoft.Xna.Framework.PlayerIndex playerIndex)
    {
        // Base cancel runs first, then music and time resume, undoing the pause done in the
        // constructor.
        base.OnCancel(playerIndex);
        PlatformanceBase.PlatformanceBaseAudio.Instance.ResumeMusic();
        Base.Time.Resume();
    }

    /// <summary>
    /// Invert debug menu
    /// </summary>
    protected void OnToggleDebugSelected(object sender, PlayerIndexEventArgs e)
    {
        // The flag is static, so flipping it changes debug drawing for every screen.
        if (Base.ScreenManager.ms_drawDebug)
        {
            Base.ScreenManager.ms_drawDebug = false;
        }
        else
        {
            Base.ScreenManager.ms_drawDebug = true;
        }
    }

    protected void OnBuyGameAccepted(object sender, PlayerIndexEventArgs e)
    {
        base.BuyGame(e.PlayerIndex);
    }


    /// <summary>
    /// Event handler for when the Quit Game message is accepted.
    /// </summary>
    void OnQuitGameAccepted(object sender, PlayerIndexEventArgs e)
    {
        // Music is stopped here, while OnCancel resumes it. Quitting therefore ends playback, and
        // resuming keeps it going.
        PlatformanceBase.PlatformanceBaseAudio.Instance.StopMusic();
        
        IMenuEntriesLayouter gridMenuLayouter;

        if (GameStateManagementGame.IsTrialMode())
        {
            gridMenuLayouter = new GridMenuLayouter(1, 180, 180, ScreenLayout.PrimaryButtonPosition);
        }
        else
        {
            gridMenuLayouter = new GridMenuLayouter(1, 180, 180, ScreenLayout.PrimaryButtonPosition);
        }
        
        // Loads the animated background screen and the main menu screen through LoadingScreen.
        LoadingScreen.Load(base.ScreenManager, false, null, string.Empty, (string) "gui", new AnimatedBackgroundScreen(), new MainMenuScreen3((IMenuEntriesLayouter) gridMenuLayouter));
    }

    #endregion

    #region Update and Draw


    /// <summary>
    /// Draws the pause menu screen.
    /// </summary>
    public override void Draw(GameTime gameTime)
    {
        // Darken down any other screens that were drawn beneath the popup.
        base.ScreenManager.FadeBackBufferToBlack(base.TransitionAlpha * 2 / 3);

        // Let the base draw order do it's magic.
        base.Draw(gameTime);
    }

    public override void Update(Microsoft.Xna.Framework.GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen) 
    {
        base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

        // Runs only once because the entry is nulled after removal, so OnExitingTrialMode is
        // called a single time.
        if(this.buyGameEntry != null && GameStateManagementGame.IsTrialMode() == false)
        {
            base.MenuEntries.Remove(this.buyGameEntry);
            this.buyGameEntry = null;
            GameStateManagementGame.OnExitingTrialMode(base.ScreenManager.Game);
        }
    }
    #endregion
}
