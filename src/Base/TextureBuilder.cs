using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Base
{
    /// <summary>
    /// One layer of a built texture: a part of one of the builder's source textures, drawn at an
    /// offset, scaled and tinted.
    /// </summary>
    public class TextureBuilderEntry
    {
        public int TextureIndex;
        public Rectangle SourceRectangle;
        public Vector2 DestOffset;
        public float Scale;
        public Color Color;

        public TextureBuilderEntry(int textureIndex, Rectangle sourceRectangle, Vector2 destOffset, float scale, Color color)
        {
            TextureIndex = textureIndex;
            SourceRectangle = sourceRectangle;
            DestOffset = destOffset;
            Scale = scale;
            Color = color;
        }
    }

    /// <summary>
    /// Composes textures at run time: it loads its source textures by name, then draws layers of
    /// them into render targets.
    /// </summary>
    public class TextureBuilder
    {
        protected List<Texture2D> m_textures = new List<Texture2D>();

        public GraphicsDevice GraphicsDevice { get; set; }

        public TextureBuilder(GraphicsDevice graphicsDevice, ContentManager content, string[] textureNames)
        {
            GraphicsDevice = graphicsDevice;
            foreach (string name in textureNames)
                m_textures.Add(content.Load<Texture2D>(name));
        }

        public void BuildTexture(TextureBuilderEntry[] entries, SpriteBatch spriteBatch, int width, int height, ref RenderTarget2D target)
        {
            BuildTexture(entries, spriteBatch, width, height, ref target, 0, Vector2.Zero);
        }

        /// <summary>
        /// Draws the entries, in order, into target (made when missing),
        /// each one turned by rotation around origin.
        /// </summary>
        public void BuildTexture(TextureBuilderEntry[] entries, SpriteBatch spriteBatch, int width, int height, ref RenderTarget2D target, float rotation, Vector2 origin)
        {
            if (target == null || target.IsDisposed)
                target = new RenderTarget2D(GraphicsDevice, width, height, false, SurfaceFormat.Color, DepthFormat.None, 0, RenderTargetUsage.PreserveContents);

            RenderTargetBinding[] previous = GraphicsDevice.GetRenderTargets();
            GraphicsDevice.SetRenderTarget(target);
            GraphicsDevice.Clear(Color.Transparent);
            spriteBatch.Begin();
            foreach (TextureBuilderEntry entry in entries)
            {
                if (entry == null || entry.TextureIndex < 0 || entry.TextureIndex >= m_textures.Count || m_textures[entry.TextureIndex] == null)
                    continue;
                spriteBatch.Draw(m_textures[entry.TextureIndex], entry.DestOffset + origin, entry.SourceRectangle, entry.Color,
                                 rotation, origin, entry.Scale, SpriteEffects.None, 0);
            }
            spriteBatch.End();
            GraphicsDevice.SetRenderTargets(previous);
        }
    }
}
