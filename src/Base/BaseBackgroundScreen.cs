using System;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Base
{
    /// <summary>
    /// A full-screen background that lies under the menus; it has its own content manager.
    /// </summary>
    public abstract class BaseBackgroundScreen : GameScreen
    {
        protected ContentManager content;
        protected Texture2D backgroundTexture;

        protected BaseBackgroundScreen()
        {
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // The background stays shown under the screens that cover it.
            base.Update(gameTime, otherScreenHasFocus, false);
        }

        /// <summary>
        /// Writes the assembly's version, over a shadow one pixel down and right.
        /// </summary>
        protected void DrawVersionNumber(SmartSpriteBatch spriteBatch, Assembly assembly, Vector2 position, Color color, Color shadowColor, float scale)
        {
            string version = "v" + assembly.GetName().Version.ToString();
            SpriteFont font = ScreenManager.Font;
            spriteBatch.ScaledDrawString(font, version, position + Vector2.One, shadowColor, 0, Vector2.Zero, scale, SpriteEffects.None, 0);
            spriteBatch.ScaledDrawString(font, version, position, color, 0, Vector2.Zero, scale, SpriteEffects.None, 0);
        }
    }
}
