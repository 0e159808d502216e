/*
 * Draws one string with a SpriteFont at the control's draw offset, tinted by Color and scaled by
 * FontScale. Setting Text, Font or FontScale calls InvalidateAutoSize, so the size from
 * ComputeSize follows the new values.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Controls
{
    /// <summary>
    /// A line of text in one font, color and scale, drawn in the virtual screen.
    /// </summary>
    public class TextControl : Control
    {
        string text;
        SpriteFont font;
        float fontScale = 1f;

        /// <summary>
        /// Text and Font stay null here, so both must be assigned before the control is measured or
        /// drawn.
        /// </summary>
        public TextControl()
        {
            Color = Color.White;
        }

        public TextControl(string text, SpriteFont font, Color color, Vector2 position, float fontScale)
        {
            Text = text;
            Font = font;
            Color = color;
            Position = position;
            FontScale = fontScale;
        }

        public string Text
        {
            get { return text; }
            set { text = value; InvalidateAutoSize(); }
        }

        public SpriteFont Font
        {
            get { return font; }
            set { font = value; InvalidateAutoSize(); }
        }

        public float FontScale
        {
            get { return fontScale; }
            set { fontScale = value; InvalidateAutoSize(); }
        }

        public Color Color { get; set; }

        public override Vector2 ComputeSize()
        {
            // For example, a string measuring 100 by 20 at scale 1.5 gives a size of 150 by 30.
            return Font.MeasureString(Text) * FontScale;
        }

        public override void Draw(DrawContext context)
        {
            context.SpriteBatch.ScaledDrawString(Font, Text, context.DrawOffset, Color, 0f, Vector2.Zero, FontScale, SpriteEffects.None, 0f);
            base.Draw(context);
        }
    }
}
