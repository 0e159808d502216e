using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Base
{
    /// <summary>
    /// One choice of a MenuScreen. The screen's layouter places it; the screen raises Selected
    /// when the player accepts it.
    /// </summary>
    public abstract class MenuEntry
    {
        /// <summary>
        /// Grows to 1 while the entry is selected and shrinks back to 0 when it is not.
        /// </summary>
        protected float selectionFade;

        public Vector2 Position { get; set; }

        public event EventHandler<PlayerIndexEventArgs> Selected;

        protected internal virtual void OnSelectEntry(PlayerIndex playerIndex)
        {
            if (Selected != null)
                Selected(this, new PlayerIndexEventArgs(playerIndex));
        }

        public virtual void Update(MenuScreen screen, bool isSelected, GameTime gameTime)
        {
            float fadeSpeed = (float)gameTime.ElapsedGameTime.TotalSeconds * 4;
            selectionFade = isSelected ? Math.Min(selectionFade + fadeSpeed, 1) : Math.Max(selectionFade - fadeSpeed, 0);
        }

        public abstract void Draw(MenuScreen screen, bool isSelected, GameTime gameTime);

        /// <summary>
        /// Drawn for the selected entry only, before any entry.
        /// </summary>
        public virtual void DrawBackground(MenuScreen screen, GameTime gameTime) { }

        /// <summary>
        /// The space the entry takes, used by the layouters.
        /// </summary>
        public abstract Vector2 GetSize();

        protected static Color Fade(Color color, MenuScreen screen)
        {
            return color * (screen.TransitionAlpha / 255f);
        }
    }

    /// <summary>
    /// A line of text; the selected line pulses and turns yellow.
    /// </summary>
    public class MenuEntryText : MenuEntry
    {
        SpriteFont font;
        int height;

        public string Text { get; set; }

        public MenuEntryText(string text, SpriteFont font, int height)
        {
            Text = text;
            this.font = font;
            this.height = height;
        }

        public override void Draw(MenuScreen screen, bool isSelected, GameTime gameTime)
        {
            Color color = Fade(isSelected ? Color.Yellow : Color.White, screen);
            float scale = 1 + (float)Math.Sin(gameTime.TotalGameTime.TotalSeconds * 6) * 0.05f * selectionFade;
            Vector2 origin = new Vector2(0, font.LineSpacing / 2);
            screen.ScreenManager.SpriteBatch.ScaledDrawString(font, Text, Position, color, 0, origin, scale, SpriteEffects.None, 0);
        }

        public override Vector2 GetSize()
        {
            return new Vector2(font.MeasureString(Text).X, Math.Max(font.LineSpacing, height));
        }
    }

    /// <summary>
    /// A picture with a second picture for the selected state.
    /// </summary>
    public class MenuEntryIcon : MenuEntry
    {
        protected Texture2D texture;
        protected Texture2D selectedTexture;

        public bool IsPulsing { get; set; }

        /// <summary>
        /// On by default: the entry is drawn in the scaled screen space. Off: in pixels.
        /// </summary>
        public bool IsScaledDrawing { get; set; }

        public MenuEntryIcon(Texture2D texture, Texture2D selectedTexture)
        {
            this.texture = texture;
            this.selectedTexture = selectedTexture;
            IsScaledDrawing = true;
        }

        public override void Draw(MenuScreen screen, bool isSelected, GameTime gameTime)
        {
            Texture2D current = isSelected ? selectedTexture : texture;
            float scale = 1;
            if (IsPulsing)
                scale += (float)Math.Sin(gameTime.TotalGameTime.TotalSeconds * 6) * 0.05f * selectionFade;
            Color color = Fade(Color.White, screen);
            SmartSpriteBatch spriteBatch = screen.ScreenManager.SpriteBatch;
            if (IsScaledDrawing)
                spriteBatch.ScaledDraw(current, Position, null, color, 0, Vector2.Zero, new Vector2(scale, scale), SpriteEffects.None, 0);
            else
                spriteBatch.Draw(current, Position, null, color, 0, Vector2.Zero, scale, SpriteEffects.None, 0);
        }

        public override Vector2 GetSize()
        {
            return new Vector2(texture.Width, texture.Height);
        }
    }

    /// <summary>
    /// An icon with a caption, and the picture that fills the screen behind the menu while the
    /// entry is selected.
    /// </summary>
    public class MenuEntryIconWithText : MenuEntry
    {
        Texture2D icon;
        Texture2D background;
        string text;
        SpriteFont font;
        Vector2 textPosition;

        public float FontScale { get; set; }
        public Color SelectedColor { get; set; }
        public bool TextOnlyIfSelected { get; set; }

        public MenuEntryIconWithText(Texture2D icon, Texture2D background, string text, SpriteFont font, Vector2 textPosition)
        {
            this.icon = icon;
            this.background = background;
            this.text = text;
            this.font = font;
            this.textPosition = textPosition;
            FontScale = 1;
            SelectedColor = Color.Yellow;
        }

        public override void Draw(MenuScreen screen, bool isSelected, GameTime gameTime)
        {
            SmartSpriteBatch spriteBatch = screen.ScreenManager.SpriteBatch;
            float scale = 1 + 0.1f * selectionFade;
            spriteBatch.ScaledDraw(icon, Position, null, Fade(Color.White, screen), 0, Vector2.Zero, new Vector2(scale, scale), SpriteEffects.None, 0);
            if (isSelected || !TextOnlyIfSelected)
                spriteBatch.ScaledDrawString(font, text, textPosition, Fade(isSelected ? SelectedColor : Color.Gray, screen), 0, Vector2.Zero, FontScale, SpriteEffects.None, 0);
        }

        public override void DrawBackground(MenuScreen screen, GameTime gameTime)
        {
            screen.ScreenManager.SpriteBatch.ScaledDraw(background, new Rectangle(0, 0, SmartSpriteBatch.VirtualWidth, SmartSpriteBatch.VirtualHeight), Fade(Color.White, screen));
        }

        public override Vector2 GetSize()
        {
            return new Vector2(icon.Width, icon.Height);
        }
    }
}
