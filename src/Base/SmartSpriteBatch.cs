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
    public class SmartSpriteBatch : SpriteBatch
    {
        public virtual void Begin() { }
        public virtual void Begin(SpriteSortMode p0, BlendState p1) { }
        public virtual void Draw(Texture2D p0, Rectangle p1, Color p2) { }
        public virtual void Draw(Texture2D p0, Vector2 p1, Rectangle p2, Color p3) { }
        public virtual void Draw(Texture2D p0, Vector2 p1, object p2, float p3, float p4, Vector2 p5, float p6, SpriteEffects p7, float p8) { }
        public virtual void DrawString(SpriteFont p0, string p1, Vector2 p2, Color p3, float p4, Vector2 p5, float p6, SpriteEffects p7, float p8) { }
        public virtual void End() { }
        public virtual void ScaledDraw(Texture2D p0, Rectangle p1, Color p2) { }
        public virtual void ScaledDraw(Texture2D p0, Vector2 p1, object p2, Color p3, float p4, Vector2 p5, Vector2 p6, SpriteEffects p7, float p8) { }
        public virtual void ScaledDrawString(SpriteFont p0, string p1, Vector2 p2, Color p3, int p4, Vector2 p5, float p6, SpriteEffects p7, int p8) { }
        public virtual void ScaledDrawString(SpriteFont p0, string p1, Vector2 p2, Color p3, float p4, Vector2 p5, float p6, SpriteEffects p7, float p8) { }
        public virtual void ScaledDrawString(SpriteFont p0, string p1, Vector2 p2, float p3, float p4, Vector2 p5, float p6, SpriteEffects p7, float p8) { }
        public virtual void ScaledDrawString(SpriteFont p0, string p1, Vector2 p2, Color p3) { }
    }
}
