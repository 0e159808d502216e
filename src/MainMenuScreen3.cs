/*
 * Builds the main menu: five icon-and-text entries, each pushing another screen for the player who
 * chose it, plus an exit confirmation on cancel. Music is stopped when the screen is created, and
 * track 0 starts on the first Update. LoadContent also runs the exit-from-trial step when the game
 * is not in trial mode and no highscore network instance exists. Update removes a full-game entry
 * held in a field once the game leaves trial mode, keeping the selection index in range.
 */
using System;
using System.Collections.Generic;

using Base;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using TreasureHunt;
using PlatformanceBase;
using Microsoft.Xna.Framework.Media;

sealed class MainMenuScreen3 : BuyGameMenuScreen
{


    /// <summary>
    /// Update removes this entry from the menu and clears the field once trial mode has ended;
    /// while it is null, that step does nothing.
    /// </summary>
    private MenuEntryIconWithText FullGameMenuEntry = null;
    /// <summary>
    /// Set by the first Update after it starts the music, so playback starts only once per screen.
    /// </summary>
    private bool MusicStarted;



    public MainMenuScreen3(IMenuEntriesLayouter menuEntriesLayouter)
        : base(menuEntriesLayouter)
    {
        MusicStarted = false;
        // Music is stopped through PlatformanceBaseAudio here, while Update starts it through
        // BaseAudio.
        PlatformanceBaseAudio.Instance.StopMusic();
    }

    public override void LoadContent()
    {
        base.LoadContent();

        // The keyboard variant of the shared background is used when InputState.ms_usingKeyboard
        // is set. The choice is made once, at load.
        string backgroundTextureName = "MenuMicroGui_background5";
        
        if (InputState.ms_usingKeyboard)
            backgroundTextureName = "MenuMicroGui_background5_Keyboard";

        #region Create and Initialize Play Entries & Options entries to

        // Every entry uses the same background, font and left-edge position, shows its text only
        // while selected, and draws selected text in white. The text string is handed to the entry
        // as given.
        MenuEntryIconWithText PlayMenuEntry =  new MenuEntryIconWithText(Content.Load<Texture2D>("pictures/MenuGUI_Play"),
                                                             Content.Load<Texture2D>(backgroundTextureName),
                                                             "icon_PlayText",
                                                             Content.Load<SpriteFont>("fonts/ThiodS"),
                                                             ScreenLayout.LeftEdgePosition);
        PlayMenuEntry.TextOnlyIfSelected = true;
        PlayMenuEntry.FontScale = 1.0f;
        PlayMenuEntry.SelectedColor = Color.White;

        MenuEntryIconWithText ControlsMenuEntry = new MenuEntryIconWithText(Content.Load<Texture2D>("pictures/MenuGUI_Options_Normal"), Content.Load<Texture2D>(backgroundTextureName), "icon_ControlsText", Content.Load<SpriteFont>("fonts/ThiodS"), ScreenLayout.LeftEdgePosition);
        ControlsMenuEntry.TextOnlyIfSelected = true;
        ControlsMenuEntry.FontScale = 1.0f;
        ControlsMenuEntry.SelectedColor = Color.White;

        MenuEntryIconWithText FullVersionMenuEntry = new MenuEntryIconWithText(Content.Load<Texture2D>("pictures/MenuGUI_Full_Version"), Content.Load<Texture2D>(backgroundTextureName), "icon_FullGameText", Content.Load<SpriteFont>("fonts/ThiodS"), ScreenLayout.LeftEdgePosition);
        FullVersionMenuEntry.TextOnlyIfSelected = true;
        FullVersionMenuEntry.FontScale = 1.0f;
        FullVersionMenuEntry.SelectedColor = Color.White;

        MenuEntryIconWithText Singleplayer = new MenuEntryIconWithText(Content.Load<Texture2D>("pictures/playmenu/MenuGui_SinglePlayer"), Content.Load<Texture2D>(backgroundTextureName), "icon_SingleplayerText", Content.Load<SpriteFont>("fonts/ThiodS"), ScreenLayout.LeftEdgePosition);
        Singleplayer.TextOnlyIfSelected = true;
        Singleplayer.FontScale = 1.0f;
        Singleplayer.SelectedColor = Color.White;

        MenuEntryIconWithText Multiplayer = new MenuEntryIconWithText(Content.Load<Texture2D>("pictures/playmenu/MenuGui_MultiPlayer_v1"), Content.Load<Texture2D>(backgroundTextureName), "icon_MultiplayerText", Content.Load<SpriteFont>("fonts/ThiodS"), ScreenLayout.LeftEdgePosition);
        Multiplayer.TextOnlyIfSelected = true;
        Multiplayer.FontScale = 1.0f;
        Multiplayer.SelectedColor = Color.White;

        // Handlers are attached before the entries are added, so each entry responds as soon as it
        // appears.
        PlayMenuEntry.Selected           += PlayMenuEntrySelected;
        FullVersionMenuEntry.Selected    += FullVersionMenuEntrySelection;
        ControlsMenuEntry.Selected       += ControlsMenuEntrySelected;
        Singleplayer.Selected += SingleplayerMenuEntrySelected;
        Multiplayer.Selected += MultiplayerEntrySelected;

#endregion

        #region Create And Initialize Exit Menu Entry

        // Entries are added in an order that differs from creation order: play, full version,
        // singleplayer, controls, multiplayer.
        MenuEntries.Add(PlayMenuEntry);
        MenuEntries.Add(FullVersionMenuEntry);
        MenuEntries.Add(Singleplayer);
        MenuEntries.Add(ControlsMenuEntry);
        MenuEntries.Add(Multiplayer);

        // In trial mode nothing more is done. Otherwise, the exit-from-trial step runs only when
        // Highscores2.Network.Instance is null.
        if(GameStateManagementGame.IsTrialMode())
            return;

        if (Highscores2.Network.Instance == null)
            GameStateManagementGame.OnExitingTrialMode(ScreenManager.Game);
    }

    #endregion

    #region Handle Input

    void PlayMenuEntrySelected(object sender, PlayerIndexEventArgs e)
    {
        // Each handler builds a new layouter for the screen it pushes and adds that screen for the
        // player index carried by the event.
        IMenuEntriesLayouter menuEntriesLayouter = new GridMenuLayouter(1, 180, 180, ScreenLayout.PrimaryButtonPosition);
        ScreenManager.AddScreen(new MainMenuScreen2(e.PlayerIndex, menuEntriesLayouter), e.PlayerIndex);
    }

    void FullVersionMenuEntrySelection(object sender, PlayerIndexEventArgs e)
    {
        IMenuEntriesLayouter menuEntriesLayouter = new GridMenuLayouter(1, 100, 164, ScreenLayout.PrimaryButtonPosition);
        ScreenManager.AddScreen(new MainMenuScreen(menuEntriesLayouter), e.PlayerIndex);
    }

    void SingleplayerMenuEntrySelected(object sender, PlayerIndexEventArgs e)
    {
        IMenuEntriesLayouter menuEntriesLayouter = new NeutralMenuLayouter();
        // The singleplayer entry opens DebugMenuScreen with a NeutralMenuLayouter; that screen
        // gives its entries fixed positions itself.
        ScreenManager.AddScreen(new DebugMenuScreen(menuEntriesLayouter), e.PlayerIndex);
    }

    void MultiplayerEntrySelected(object sender, PlayerIndexEventArgs e)
    {
        IMenuEntriesLayouter menuEntriesLayouter = new GridMenuLayouter(6, 150, 150, ScreenLayout.CornerOffset);
        ScreenManager.AddScreen(new InstructionsScreen(menuEntriesLayouter), e.PlayerIndex);
    }

    void ControlsMenuEntrySelected(object sender, PlayerIndexEventArgs e)
    {
        IMenuEntriesLayouter menuEntriesLayouter = new GridMenuLayouter(6, 150, 150, ScreenLayout.SecondaryButtonPosition);
        ScreenManager.AddScreen(new ExtrasMenuScreen(menuEntriesLayouter), e.PlayerIndex);
    }

    protected void OnBuyGame(Object sender, PlayerIndexEventArgs args)
    {
        // Forwards to the base BuyGame for the player who chose the entry.
        BuyGame(args.PlayerIndex);
    }

    #endregion

    protected override void OnCancel(PlayerIndex playerIndex)
    {
        // The game exits only when the confirmation screen raises Accepted; otherwise this menu
        // stays open.
        MessageMenuScreen exitMenuScreen = new MessageMenuScreen("exit_game", "icon_ExitTitle");
        exitMenuScreen.Accepted += exitGame;
        ScreenManager.AddScreen(exitMenuScreen, playerIndex);        
    }

    void exitGame(object sender, PlayerIndexEventArgs e)
    {
        ScreenManager.Game.Exit();
    }

    #region Update and Draw

    public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
    {
        base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
            
        if(!MusicStarted)
        {
            BaseAudio.Instance.PlayMusic(0);
            MusicStarted = true;
        }
        
        // Remove buy game screen once u bought it
        if ((FullGameMenuEntry != null) && !GameStateManagementGame.IsTrialMode())
        {
            MenuEntries.Remove(FullGameMenuEntry);

            FullGameMenuEntry = null;

            // Moves the selection back one because an entry was removed. With the first entry
            // selected, 0 becomes -1 and is clamped back to 0.
            m_selectedEntry--;

            if (m_selectedEntry < 0)
                m_selectedEntry = 0;

            // Runs the same exit-from-trial step that LoadContent uses, once the entry is gone.
            GameStateManagementGame.OnExitingTrialMode(ScreenManager.Game);
        }

    }
    #endregion
}
