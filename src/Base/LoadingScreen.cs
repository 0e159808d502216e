using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Base
{
    /// <summary>
    /// Hands over from one set of screens to the next: Load makes every screen on the stack leave,
    /// and once they are gone the loading screen adds the screens it was handed and removes
    /// itself. A slow load shows its text for a frame first; Present shows progress while the
    /// new screens build their content.
    /// </summary>
    public class LoadingScreen : GameScreen
    {
        bool loadingIsSlow;
        bool otherScreensAreGone;
        GameScreen[] screensToLoad;
        string text;
        string detail;
        string fontName;
        Vector2 textPosition;
        SpriteFont font;

        LoadingScreen(bool loadingIsSlow, string text, string detail, Vector2 textPosition, string fontName, GameScreen[] screensToLoad)
        {
            this.loadingIsSlow = loadingIsSlow;
            this.text = text;
            this.detail = detail;
            this.textPosition = textPosition;
            this.fontName = fontName;
            this.screensToLoad = screensToLoad;
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
        }

        public static LoadingScreen Load(ScreenManager screenManager, bool loadingIsSlow, PlayerIndex? controllingPlayer,
                                         string text, string detail, Vector2 textPosition, string fontName, GameScreen[] screensToLoad)
        {
            foreach (GameScreen screen in screenManager.GetScreens())
                screen.ExitScreen();

            LoadingScreen loadingScreen = new LoadingScreen(loadingIsSlow, text, detail, textPosition, fontName, screensToLoad);
            screenManager.AddScreen(loadingScreen, controllingPlayer);
            return loadingScreen;
        }

        public static LoadingScreen Load(ScreenManager screenManager, bool loadingIsSlow, PlayerIndex? controllingPlayer,
                                         string text, string fontName, params GameScreen[] screensToLoad)
        {
            return Load(screenManager, loadingIsSlow, controllingPlayer, text, string.Empty, new Vector2(100, 450), fontName, screensToLoad);
        }

        public override void LoadContent()
        {
            font = Content.Load<SpriteFont>(string.IsNullOrEmpty(fontName) ? "gui" : fontName);
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            if (otherScreensAreGone)
            {
                ScreenManager.RemoveScreen(this);
                foreach (GameScreen screen in screensToLoad)
                {
                    if (screen != null)
                        ScreenManager.AddScreen(screen, ControllingPlayer);
                }
                ScreenManager.Game.ResetElapsedTime();
            }
        }

        public override void Draw(GameTime gameTime)
        {
            // The hand-over waits until this is the only screen left and, for a slow load, until
            // it has been drawn once, so its text shows while the next screens load.
            if (ScreenState == ScreenState.Active && ScreenManager.GetScreens().Length == 1)
                otherScreensAreGone = true;

            if (loadingIsSlow)
                DrawText();
        }

        void DrawText()
        {
            Color color = Color.White * (TransitionAlpha / 255f);
            SmartSpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            spriteBatch.Begin();
            spriteBatch.ScaledDrawString(font, text ?? string.Empty, textPosition, color);
            spriteBatch.ScaledDrawString(font, detail ?? string.Empty, textPosition + new Vector2(0, font.LineSpacing * 1.5f), color);
            spriteBatch.End();
        }

        /// <summary>
        /// Shows a step of a long load at once, while the frame loop is held up by the load.
        /// </summary>
        public void Present(string title, string message)
        {
            text = title;
            detail = message;
            if (ScreenManager == null || font == null)
                return;
            ScreenManager.GraphicsDevice.Clear(Color.Black);
            DrawText();
            ScreenManager.GraphicsDevice.Present();
        }
    }
}
