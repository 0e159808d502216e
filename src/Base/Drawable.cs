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
    public class Drawable : Pooled
    {
        protected Drawable() { }
        public Drawable(ContentManager p0, string p1) { }
        public virtual SpriteEffects CurrentSpriteEffects { get; set; }
        public virtual void Draw(SpriteBatch spriteBatch, DisplayWindow window) { }
        public virtual int Layer { get; set; }
        public virtual Texture2D PictureTex { get; set; }
        public virtual Color TintColor { get; set; }
        public virtual bool Update(GameTime gameTime) { return default(bool); }
        public virtual bool Visible { get; set; }
    }
}
