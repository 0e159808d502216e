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
    public class GameScreen
    {
        public GameScreen() { }
        public virtual void AttachHandlers() { }
        public virtual ContentManager Content { get; set; }
        public virtual PlayerIndex? ControllingPlayer { get; set; }
        public virtual void DetachHandlers() { }
        public virtual void Draw(GameTime gameTime) { }
        public static string EnteredText { get; set; }
        public virtual void ExitScreen() { }
        public virtual void HandleInput(InputState input) { }
        public virtual bool IsActive { get; set; }
        public virtual bool IsPopup { get; set; }
        public virtual void LoadContent() { }
        public virtual ScreenManager ScreenManager { get; set; }
        public virtual byte TransitionAlpha { get; set; }
        public virtual TimeSpan TransitionOffTime { get; set; }
        public virtual TimeSpan TransitionOnTime { get; set; }
        public virtual float TransitionPosition { get; set; }
        public virtual void UnloadContent() { }
        public virtual void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen) { }
        public static object arv { get; set; }
    }
}
