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
    public class DynamicMenuManager
    {
        public DynamicMenuManager(GraphicsDevice p0, ScreenManager p1, ContentManager p2) { }
        public virtual void Draw(GameTime p0, DisplayWindow p1) { }
        public virtual void EndFrame(GameTime p0) { }
        public virtual void EnterFrame() { }
        public virtual void HandleInput(PlayerIndex? p0, InputState p1) { }
        public virtual ScreenManager ScreenManager { get; set; }
        public virtual void CloseMenus() { }
    }
}
