using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Base
{
    /// <summary>
    /// A SpriteBatch that can also draw in the game's virtual screen (VirtualWidth x
    /// VirtualHeight), scaled to the back buffer: the Scaled methods take virtual coordinates.
    /// A texture not set, given to ScaledDraw with a destination rectangle, or a text not set,
    /// given to the full ScaledDrawString (HeroStatusScreen's result art outside its three
    /// statuses), draws nothing.
    /// </summary>
    public class SmartSpriteBatch : SpriteBatch
    {
        public const int VirtualWidth = 1280;
        public const int VirtualHeight = 720;

        public SmartSpriteBatch(GraphicsDevice graphicsDevice)
            : base(graphicsDevice)
        {
        }

        /// <summary>
        /// Back buffer pixels per virtual unit.
        /// </summary>
        public Vector2 Scale
        {
            get
            {
                Viewport viewport = GraphicsDevice.Viewport;
                return new Vector2(viewport.Width / (float)VirtualWidth, viewport.Height / (float)VirtualHeight);
            }
        }

        Rectangle ToScreen(Rectangle rectangle)
        {
            Vector2 scale = Scale;
            return new Rectangle((int)(rectangle.X * scale.X), (int)(rectangle.Y * scale.Y),
                                 (int)(rectangle.Width * scale.X), (int)(rectangle.Height * scale.Y));
        }

        public void ScaledDraw(Texture2D texture, Rectangle destination, Color color)
        {
            if (texture != null)
                Draw(texture, ToScreen(destination), color);
        }

        public void ScaledDraw(Texture2D texture, Vector2 position, Rectangle? source, Color color, float rotation, Vector2 origin, Vector2 scale, SpriteEffects effects, float layerDepth)
        {
            Vector2 screenScale = Scale;
            Draw(texture, position * screenScale, source, color, rotation, origin, scale * screenScale, effects, layerDepth);
        }

        public void ScaledDrawString(SpriteFont font, string text, Vector2 position, Color color)
        {
            Vector2 screenScale = Scale;
            DrawString(font, text, position * screenScale, color, 0, Vector2.Zero, screenScale, SpriteEffects.None, 0);
        }

        public void ScaledDrawString(SpriteFont font, string text, Vector2 position, Color color, float rotation, Vector2 origin, float scale, SpriteEffects effects, float layerDepth)
        {
            Vector2 screenScale = Scale;
            if (text != null)
                DrawString(font, text, position * screenScale, color, rotation, origin, scale * screenScale, effects, layerDepth);
        }
    }
}
