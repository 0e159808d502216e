using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using PlatformBase;
using PlatformanceBase;
using PlatformBaseDataTypes;
using Controls;
using Highscores2;

namespace Base
{
    public class ScreenManager
    {
        public ScreenManager(Game p0) { }
        public virtual void AddScreen(GameScreen p0, PlayerIndex? p1) { }
        public virtual SmartSpriteBatch Content { get; set; }
        public virtual InputState CreateInputState() { return default(InputState); }
        public virtual void Draw(GameTime gameTime) { }
        public virtual void FadeBackBufferToBlack(int p0) { }
        public static SpriteFont Font { get; set; }
        public virtual MainGame Game { get; set; }
        public virtual object GetLastScreensIndex() { return default(object); }
        public virtual Dictionary<object, GameScreen> GetScreens() { return default(Dictionary<object, GameScreen>); }
        public virtual GraphicsDevice GraphicsDevice { get; set; }
        public virtual bool NetworkSessionCreationIsAllowed() { return default(bool); }
        public virtual SmartSpriteBatch SpriteBatch { get; set; }
        public static bool ms_drawBankDebugInfos { get; set; }
        public static bool ms_drawDebug { get; set; }
        public static bool ms_drawNetworkDebugInfos { get; set; }
        public static DateTime ms_lastCreationStartDate { get; set; }
        public virtual List<object> screens { get; set; }
    }
}
