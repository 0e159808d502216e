/*
 * Full-screen highscore view for one difficulty and score source, whose content is a
 * HighscoreListControl rebuilt by BuildScoreList. For online scores it subscribes to the storage's
 * new-highscore event in the constructor and unsubscribes in UnloadContent. The event starts a
 * 30-second countdown in FRAMESPLEASEDOUBLETIME, which Update runs down and turns into one
 * rebuild.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using PlatformBase;
using Microsoft.Xna.Framework.Input;
using Base;
using Controls;

public sealed class HighscoreScreen : SingleControlScreen
{
    Difficulty mLevelType;
    ScoreSource mHighscoreType; 
    Texture2D Background;
    Texture2D BackgroundPortrait;
    PlayerIndex mPlayerIndex;
    /// <summary>
    /// Countdown in milliseconds, where a negative value means idle. It starts at 0, so the first
    /// Update with nonzero elapsed time drops it below 0 and rebuilds the list once.
    /// </summary>
    double FRAMESPLEASEDOUBLETIME;

    public HighscoreScreen(PlayerIndex TheP, Difficulty levelType, ScoreSource highscoreType)
    {
        mPlayerIndex = TheP;
        mLevelType = levelType;
        mHighscoreType = highscoreType;
        FRAMESPLEASEDOUBLETIME = 0;
        if (mHighscoreType == ScoreSource.OnlineHighscore)
        {
            Highscores2.Storage.Instance.NewOnlineHighscoreFound += OnNewOnlineHighscore;
        }
    }
    /// <summary>
    /// Indexed by the difficulty's integer value, so Difficulty must map to 0 to 2.
    /// </summary>
    private static string[] BackgroundCharacter = new string[3]{StringTable.Get(2071816305), "MainMenu/PlatformWalking", "MainMenu/HardCoreWalking" };
    public void OnNewOnlineHighscore(object sender, EventArgs e)
    {
        // The countdown starts only when idle, so further events during a countdown do not extend
        // it.
        if (FRAMESPLEASEDOUBLETIME <= 0)
        {
            FRAMESPLEASEDOUBLETIME = 30000;
        }
    }
    public void BuildScoreList()
    {
        float ScaleToUse = 0.6f;
        // Replacing RootControl builds a new list control, which queries storage again in its
        // constructor.
        RootControl = new HighscoreListControl(ScreenManager.GraphicsDevice, ScreenManager.Game.Content, ScreenManager.Font, mPlayerIndex, mLevelType, mHighscoreType, ScaleToUse);
    }
    public override void LoadContent()
    {
        ContentManager TheContent = ScreenManager.Game.Content;
        BackgroundPortrait = TheContent.Load<Texture2D>(BackgroundCharacter[(int)mLevelType]);
        Background = TheContent.Load<Texture2D>("MainMenu/Preferences");
        BuildScoreList();
        base.LoadContent();
    }

    public override void UnloadContent()
    {
        if (mHighscoreType == ScoreSource.OnlineHighscore)
        {
            Highscores2.Storage.Instance.NewOnlineHighscoreFound -= OnNewOnlineHighscore;
        }
    }

    public override void HandleInput(InputState input)
    {
        base.HandleInput(input);
        PlayerIndex DummyIndex;
        if (input.IsMenuCancel(ControllingPlayer, out DummyIndex))
        {
            ExitScreen();
        }
    }

    public override void Draw(GameTime gameTime)
    {
        SmartSpriteBatch spriteBatch = ScreenManager.SpriteBatch;
        Viewport ToDrawIn = ScreenManager.GraphicsDevice.Viewport;
        Rectangle fullscreen = new Rectangle(0, 0, ToDrawIn.Width, ToDrawIn.Height);

        byte fade = TransitionAlpha;
        Color color = new Color(fade, fade, fade);

        spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);
        spriteBatch.Draw(Background, fullscreen, color);
        spriteBatch.End();
        base.Draw(gameTime);
        // The portrait is drawn in its own batch after base.Draw, so it lies over the list; both
        // layers are greyed by TransitionAlpha.
        spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);
        spriteBatch.Draw(BackgroundPortrait, fullscreen, color);
        spriteBatch.End();
    }

    public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                   bool coveredByOtherScreen)
    {
        base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        if (FRAMESPLEASEDOUBLETIME < 0)
        {
            return;
        }

        FRAMESPLEASEDOUBLETIME -= gameTime.ElapsedGameTime.TotalMilliseconds;
        // Rebuilds only on the frame the countdown crosses below 0.
        if (FRAMESPLEASEDOUBLETIME < 0)
        {
            BuildScoreList();
        }
    }
}
