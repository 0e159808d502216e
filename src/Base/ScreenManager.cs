using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Base
{
    /// <summary>
    /// The screen stack. Every frame the top screen that is not covered gets the input, and all
    /// screens are updated from the top down and drawn from the bottom up.
    /// </summary>
    public class ScreenManager : DrawableGameComponent
    {
        protected List<GameScreen> screens = new List<GameScreen>();
        List<GameScreen> screensToUpdate = new List<GameScreen>();
        InputState input;
        SmartSpriteBatch spriteBatch;
        Texture2D blankTexture;
        bool isInitialized;

        /// <summary>
        /// The font every screen may fall back on.
        /// </summary>
        public static SpriteFont Font { get; private set; }

        public static bool ms_drawDebug;
        public static bool ms_drawNetworkDebugInfos;
        public static bool ms_drawBankDebugInfos;
        public static DateTime ms_lastCreationStartDate;

        public ScreenManager(Game game)
            : base(game)
        {
        }

        public new MainGame Game
        {
            get { return (MainGame)base.Game; }
        }

        /// <summary>
        /// The batch shared by all screens.
        /// </summary>
        public SmartSpriteBatch SpriteBatch
        {
            get { return spriteBatch; }
        }

        /// <summary>
        /// The game's content manager.
        /// </summary>
        public ContentManager Content
        {
            get { return Game.Content; }
        }

        public virtual InputState CreateInputState()
        {
            return new InputState();
        }

        public virtual bool NetworkSessionCreationIsAllowed()
        {
            return false;
        }

        public override void Initialize()
        {
            base.Initialize();
            input = CreateInputState();
            isInitialized = true;
        }

        protected override void LoadContent()
        {
            spriteBatch = new SmartSpriteBatch(GraphicsDevice);
            Font = Game.Content.Load<SpriteFont>("gui");
            blankTexture = new Texture2D(GraphicsDevice, 1, 1);
            blankTexture.SetData(new[] { Color.White });

            foreach (GameScreen screen in screens)
                screen.LoadContent();
        }

        protected override void UnloadContent()
        {
            foreach (GameScreen screen in screens)
                screen.UnloadContent();
        }

        public override void Update(GameTime gameTime)
        {
            input.Update();

            screensToUpdate.Clear();
            screensToUpdate.AddRange(screens);

            bool otherScreenHasFocus = !Game.IsActive;
            bool coveredByOtherScreen = false;

            // From the top screen down: only the first active screen reads the input, and every
            // screen under one that is not a popup is told it is covered.
            while (screensToUpdate.Count > 0)
            {
                GameScreen screen = screensToUpdate[screensToUpdate.Count - 1];
                screensToUpdate.RemoveAt(screensToUpdate.Count - 1);

                screen.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

                if (screen.ScreenState == ScreenState.TransitionOn || screen.ScreenState == ScreenState.Active)
                {
                    if (!otherScreenHasFocus)
                    {
                        screen.HandleInput(input);
                        otherScreenHasFocus = true;
                    }

                    if (!screen.IsPopup)
                        coveredByOtherScreen = true;
                }
            }
        }

        public override void Draw(GameTime gameTime)
        {
            foreach (GameScreen screen in screens.ToArray())
            {
                if (screen.ScreenState == ScreenState.Hidden)
                    continue;
                screen.Draw(gameTime);
            }
        }

        public virtual void AddScreen(GameScreen screen, PlayerIndex? controllingPlayer)
        {
            screen.ControllingPlayer = controllingPlayer;
            screen.ScreenManager = this;
            screen.IsExiting = false;

            // Added before its content loads, so a screen that its LoadContent opens (a help page
            // over the stats screen) comes above it.
            screens.Add(screen);

            if (isInitialized)
                screen.LoadContent();
        }

        public virtual void RemoveScreen(GameScreen screen)
        {
            if (isInitialized)
                screen.UnloadContent();

            screens.Remove(screen);
            screensToUpdate.Remove(screen);
        }

        /// <summary>
        /// A copy of the stack, bottom first.
        /// </summary>
        public GameScreen[] GetScreens()
        {
            return screens.ToArray();
        }

        public int GetLastScreensIndex()
        {
            return screens.Count - 1;
        }

        /// <summary>
        /// Darkens the whole back buffer; 0 leaves it, 255 makes it black.
        /// </summary>
        public void FadeBackBufferToBlack(int alpha)
        {
            Viewport viewport = GraphicsDevice.Viewport;
            spriteBatch.Begin();
            spriteBatch.Draw(blankTexture, new Rectangle(0, 0, viewport.Width, viewport.Height), Color.Black * (MathHelper.Clamp(alpha, 0, 255) / 255f));
            spriteBatch.End();
        }
    }
}
