using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Base;

namespace PlatformBase
{
    /// <summary>
    /// A picture that can move and change. LocalPosition is relative to Parent when it has one,
    /// else to the world; WorldPosition is the absolute position, rounded to whole pixels.
    /// Update runs the TextureUpdater (PictureTex becomes its texture) and the PositionUpdater
    /// (LocalPosition follows it): a movable with a position updater gets its position from it,
    /// and placing the movable places its updater too.
    /// </summary>
    public class Movable : TextureContainer
    {
        Movable m_parent;
        IPositionUpdater m_positionUpdater;
        ITextureUpdater m_textureUpdater;

        public Movable(ContentManager contentManager, Texture2D picture)
            : base(contentManager, null)
        {
            PictureTex = picture;
        }

        public Movable(ContentManager contentManager, string pictureName)
            : base(contentManager, pictureName)
        {
        }

        public virtual Movable Parent
        {
            get { return m_parent; }
            set { m_parent = value; }
        }

        public virtual IPositionUpdater PositionUpdater
        {
            get { return m_positionUpdater; }
            set { m_positionUpdater = value; }
        }

        public virtual ITextureUpdater TextureUpdater
        {
            get { return m_textureUpdater; }
            set { m_textureUpdater = value; }
        }

        public override Vector2 LocalPosition
        {
            get { return base.LocalPosition; }
            set
            {
                base.LocalPosition = value;
                if (m_positionUpdater != null)
                    m_positionUpdater.SetPosition(value);
            }
        }

        /// <summary>
        /// The absolute position, unrounded.
        /// </summary>
        public Vector2 WorldVector
        {
            get { return m_parent == null ? LocalPosition : m_parent.WorldVector + LocalPosition; }
        }

        public virtual Point WorldPosition
        {
            get
            {
                Vector2 world = WorldVector;
                return new Point((int)Math.Round(world.X), (int)Math.Round(world.Y));
            }
        }

        protected override Rectangle DrawRectangle
        {
            get
            {
                Texture2D picture = PictureTex;
                if (picture == null)
                    return Rectangle.Empty;
                Point world = WorldPosition;
                return new Rectangle(world.X, world.Y, picture.Width, picture.Height);
            }
        }

        public override bool Update(GameTime gameTime)
        {
            if (m_textureUpdater != null)
            {
                m_textureUpdater.Update(gameTime);
                PictureTex = m_textureUpdater.GetTexture();
            }
            if (m_positionUpdater != null)
            {
                m_positionUpdater.Update(gameTime);
                base.LocalPosition = m_positionUpdater.GetPosition();
            }
            return true;
        }
    }
}
