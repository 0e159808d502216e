using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Base;

namespace PlatformBase
{
    /// <summary>
    /// A picture with a place in the world: LocalPosition, in world pixels, is the top left of its
    /// picture.
    /// </summary>
    public class TextureContainer : Drawable
    {
        Vector2 m_localPosition;

        public TextureContainer(ContentManager contentManager, string pictureName)
            : base(contentManager, pictureName)
        {
        }

        public virtual Vector2 LocalPosition
        {
            get { return m_localPosition; }
            set { m_localPosition = value; }
        }

        protected override Rectangle DrawRectangle
        {
            get
            {
                Rectangle rectangle = base.DrawRectangle;
                rectangle.Offset((int)System.Math.Round(LocalPosition.X), (int)System.Math.Round(LocalPosition.Y));
                return rectangle;
            }
        }
    }
}
