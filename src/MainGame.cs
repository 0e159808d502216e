/*
 * Sets up the game at 60 frames per second with a GameScreenManager. Initialize then loads music,
 * saved data and shared services, fills the hero status screen's completion texture paths, and
 * adds an animated background followed by the main menu. Base initialization runs first, and the
 * service locator receives GameStateManagementGame.screenManager after it.
 */
using System;
using PlatformBase;
using Base;
using Microsoft.Xna.Framework;
using PlatformanceBase;

public sealed class MainGame : PlatformanceBaseGame
{
    public MainGame()
        : base(EFps.fps60)
    {
    }

    protected override ScreenManager CreateScreenManager(Game game )
    {
        return new GameScreenManager( this );
    }

    protected override void Initialize()
    {
        base.Initialize();

        MusicPlayer.Initialize(Content);
        GameDataStorage.LoadGameData();
        ServiceLocator.Initialize(GameStateManagementGame.screenManager, GraphicsDevice, Content);
        SetRealMarketPlace(true);
        // Leaves trial mode straight away when the game does not start in trial mode.
        if (!GameStateManagementGame.IsTrialMode())
            GameStateManagementGame.OnExitingTrialMode(this);

        PlatformanceCompletionEnum.m_Creator = new CompletionEnumCreator();

        // Twelve paths in order. The last repeats the second string id.
        HeroStatusScreen.CompletionTexturePaths = new string[] {
            StringTable.GetString(2071835440),
            StringTable.GetString(2071835457),
            StringTable.GetString(2071835287),
            StringTable.GetString(2071835352),
            StringTable.GetString(2071835375),
            StringTable.GetString(2071835196),
            StringTable.GetString(2071835200),
            StringTable.GetString(2071842197),
            StringTable.GetString(2071842215),
            StringTable.GetString(2071842280),
            StringTable.GetString(2071842107),
            StringTable.GetString(2071835457)
        };
        HeroStatusScreen.TrialTexturePath = StringTable.GetString(2071842123);

        // Added before LoadMenus adds the main menu screen.
        GameStateManagementGame.screenManager.AddScreen(new AnimatedBackgroundScreen(), null);

        LoadMenus();
    }

    protected override Highscores2.Storage AttachStorage(Game game, bool logInIfRequired)
    {
        // Ignores logInIfRequired and always passes false.
        return DefaultHighscoreStorage.Create(this, false);
    }

    protected override void OnExiting(object sender, EventArgs args)
    {
        base.OnExiting(sender, args);

        GameDataStorage.DoNothing();
    }

    void LoadMenus()
    {
        IMenuEntriesLayouter layouter;
        // Both branches build the same layouter, so trial mode does not change the menu layout.
        if (GameStateManagementGame.IsTrialMode())
            layouter = new GridMenuLayouter(1, 180, 180, ScreenLayout.PrimaryButtonPosition);
        else
            layouter = new GridMenuLayouter(1, 180, 180, ScreenLayout.PrimaryButtonPosition);

        GameStateManagementGame.screenManager.AddScreen(new MainMenuScreen3(layouter), null);

        // Starts the first music track and applies saved options only when the media player is
        // neither playing nor paused. Otherwise, options are not applied here.
        if (!BaseAudio.MediaPlayerIsPlaying() && !BaseAudio.MediaPlayerIsPaused())
        {
            BaseAudio.Instance.PlayMusic(0);
            GameDataStorage.ApplyOptions();
        }
    }
}
