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
    public class SingleControlScreen
    {
        public SingleControlScreen() { }
        public virtual PlayerIndex? ControllingPlayer { get; set; }
        public virtual void Draw(GameTime gameTime) { }
        public virtual void ExitScreen() { }
        public virtual void HandleInput(InputState input) { }
        public virtual void LoadContent() { }
        public virtual ScrollingPanelControl RootControl { get; set; }
        public virtual ScreenManager ScreenManager { get; set; }
        public virtual byte TransitionAlpha { get; set; }
        public virtual void UnloadContent() { }
        public virtual void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen) { }
    }
}
