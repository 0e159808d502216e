using Microsoft.Xna.Framework;
using Base;

namespace Controls
{
    /// <summary>
    /// What a control draws with: the begun batch and the screen offset of the control being drawn.
    /// </summary>
    public class DrawContext
    {
        public DrawContext(SmartSpriteBatch spriteBatch, Vector2 drawOffset)
        {
            SpriteBatch = spriteBatch;
            DrawOffset = drawOffset;
        }

        public SmartSpriteBatch SpriteBatch { get; private set; }

        public Vector2 DrawOffset { get; internal set; }
    }
}
