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
    public class TextureBuilder
    {
        public TextureBuilder(GraphicsDevice p0, ContentManager p1, string[] p2) { }
        public virtual void BuildTexture(TextureBuilderEntry[] p0, SpriteBatch p1, int p2, int p3, ref RenderTarget2D p4) { }
        public virtual void BuildTexture(TextureBuilderEntry[] p0, SpriteBatch p1, int p2, int p3, ref RenderTarget2D p4, float p5, Vector2 p6) { }
        public virtual AppearanceGenerator Compose(ref ITextureUpdater p0, IBinaryWritable p1, int p2, int p3) { return default(AppearanceGenerator); }
        public virtual AppearanceGenerator Compose(SpriteBatch p0, object p1) { return default(AppearanceGenerator); }
        public virtual void CreatePixmapGroup() { }
        public virtual GraphicsDevice GraphicsDevice { get; set; }
        public virtual void PreCreateRenderTarget(ref RenderTarget2D[] p0, IBinaryWritable p1) { }
        public virtual void SetContent(SmartSpriteBatch p0) { }
        public virtual void bex(ref ITextureUpdater p0, IBinaryWritable p1, object p2, int p3) { }
        public virtual void bex(object p0, IBinaryWritable p1, int p2) { }
        public virtual void bex(SpriteBatch p0, ref RenderTarget2D p1) { }
        public virtual void bex(SmartSpriteBatch p0) { }
        public virtual void dml(ref RenderTarget2D[] p0, IBinaryWritable p1) { }
        public virtual void dml(SmartSpriteBatch p0) { }
        public virtual List<RenderTarget2D> m_textures { get; set; }
    }
}
