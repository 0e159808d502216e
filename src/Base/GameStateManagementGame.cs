using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Highscores2;

namespace Base
{
    /// <summary>
    /// The game: a graphics device, a content manager that falls back to placeholder content, and
    /// the screen manager that runs every screen.
    /// </summary>
    public class GameStateManagementGame : Game
    {
        public static ScreenManager screenManager;

        protected GraphicsDeviceManager graphics;

        Storage highscoreStorage;

        public GameStateManagementGame()
        {
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = SmartSpriteBatch.VirtualWidth;
            graphics.PreferredBackBufferHeight = SmartSpriteBatch.VirtualHeight;
            Content = new PlaceholderContentManager(Services, "Content");

            screenManager = CreateScreenManager(this);
            Components.Add(screenManager);
        }

        /// <summary>
        /// The screen manager of the game; a game gives its own.
        /// </summary>
        protected virtual ScreenManager CreateScreenManager(Game game)
        {
            return new ScreenManager(game);
        }

        /// <summary>
        /// The highscore storage of the game, or null for none.
        /// </summary>
        protected virtual Storage AttachStorage(Game game, bool logInIfRequired)
        {
            return null;
        }

        protected override void Initialize()
        {
            highscoreStorage = AttachStorage(this, false);
            base.Initialize();
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);
            base.Draw(gameTime);
        }

        /// <summary>
        /// The trial answer of the marketplace.
        /// </summary>
        public static bool IsTrialMode()
        {
            return Marketplace.IsTrialMode;
        }

        /// <summary>
        /// Run once the game is no longer a trial: the full game's storage may log the player in.
        /// </summary>
        public static void OnExitingTrialMode(GameStateManagementGame game)
        {
            if (IsTrialMode())
                return;
            game.highscoreStorage = game.AttachStorage(game, true);
        }

        protected override void OnExiting(object sender, ExitingEventArgs args)
        {
            OnExiting(sender, (EventArgs)args);
            base.OnExiting(sender, args);
        }

        /// <summary>
        /// Called when the game closes.
        /// </summary>
        protected virtual void OnExiting(object sender, EventArgs args)
        {
        }
    }
}
