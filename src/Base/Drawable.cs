using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Base
{
    /// <summary>
    /// A picture in the world. World coordinates are pixels with y growing downward; Draw puts
    /// PictureTex on its world rectangle (DrawRectangle) as the display window shows it, when that
    /// rectangle is on screen. Layer orders the drawing of a level: lower layers are drawn first.
    /// A drawable built with a null texture name has no picture until one is set.
    /// </summary>
    public class Drawable : Pooled
    {
        Texture2D m_pictureTex;
        bool m_visible = true;
        int m_layer;
        Color m_tintColor = Color.White;
        SpriteEffects m_spriteEffects = SpriteEffects.None;

        protected Drawable()
        {
        }

        public Drawable(ContentManager contentManager, string pictureName)
        {
            if (pictureName != null)
                m_pictureTex = contentManager.Load<Texture2D>(pictureName);
        }

        public virtual Texture2D PictureTex
        {
            get { return m_pictureTex; }
            set { m_pictureTex = value; }
        }

        /// <summary>
        /// A hidden drawable is not drawn and takes part in no collision.
        /// </summary>
        public virtual bool Visible
        {
            get { return m_visible; }
            set { m_visible = value; }
        }

        public virtual int Layer
        {
            get { return m_layer; }
            set { m_layer = value; }
        }

        /// <summary>
        /// The colour the picture is multiplied with; white leaves it as it is.
        /// </summary>
        public virtual Color TintColor
        {
            get { return m_tintColor; }
            set { m_tintColor = value; }
        }

        public virtual SpriteEffects CurrentSpriteEffects
        {
            get { return m_spriteEffects; }
            set { m_spriteEffects = value; }
        }

        /// <summary>
        /// Where the picture goes in the world: at the origin for a plain drawable; the types that
        /// have a position place it there.
        /// </summary>
        protected virtual Rectangle DrawRectangle
        {
            get
            {
                Texture2D picture = PictureTex;
                return picture == null ? Rectangle.Empty : new Rectangle(0, 0, picture.Width, picture.Height);
            }
        }

        /// <summary>
        /// Advances the drawable by one frame; returns true when it did something. A plain picture
        /// does not change.
        /// </summary>
        public virtual bool Update(GameTime gameTime)
        {
            return false;
        }

        public virtual void Draw(SpriteBatch spriteBatch, DisplayWindow window)
        {
            Texture2D picture = PictureTex;
            if (!Visible || picture == null)
                return;
            Rectangle screen;
            if (window.TransformSpriteRectangle(DrawRectangle, out screen, false))
                DrawPicture(spriteBatch, picture, screen);
        }

        /// <summary>
        /// Draws the picture on its place on screen; a type that turns its picture draws it here.
        /// </summary>
        protected virtual void DrawPicture(SpriteBatch spriteBatch, Texture2D picture, Rectangle screen)
        {
            spriteBatch.Draw(picture, screen, null, TintColor, 0f, Vector2.Zero, CurrentSpriteEffects, 0f);
        }
    }
}
