using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Base;
using PlatformBase;
using PlatformanceBase;
using PlatformBaseDataTypes;
using Highscores2;

namespace Controls
{
    public class Control
    {
        public Control() { }
        public static void BatchDraw(Control p0, GraphicsDevice p1, SmartSpriteBatch p2, Vector2 p3, GameTime p4) { }
        public virtual Vector2 ComputeSize() { return default(Vector2); }
        public virtual void Draw(DrawContext context) { }
        public virtual void HandleInput(InputState p0, PlayerIndex p1) { }
        public virtual void InvalidateAutoSize() { }
        public virtual Vector2 Position { get; set; }
        public virtual void Update(GameTime gameTime) { }
    }
}
