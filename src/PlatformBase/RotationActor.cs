using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace PlatformBase
{
    /// <summary>
    /// A turning blade: its picture turns by Speed radians a second around a pivot, and it hits
    /// (HandleHit) what it touches. Its collision box does not turn.
    /// </summary>
    public class RotationActor : Collidable
    {
        Vector2 m_pivot;

        /// <param name="rotation">the angle at start, in radians</param>
        /// <param name="pivotX">the pivot in the picture, in pixels; -1 for the picture's middle</param>
        /// <param name="pivotY">the pivot in the picture, in pixels; -1 for the picture's middle</param>
        public RotationActor(ContentManager contentManager, Texture2D picture, Texture2D collision, Color[] collisionColors, ClusterSet clusterSet, Collider collider, float rotation, int pivotX, int pivotY)
            : base(contentManager, picture, collision, collisionColors, null)
        {
            Init(rotation, pivotX, pivotY);
        }

        public RotationActor(ContentManager contentManager, string pictureName, string collisionName, ClusterSet clusterSet, Collider collider, float rotation, int pivotX, int pivotY)
            : base(contentManager, pictureName, collisionName, null)
        {
            Init(rotation, pivotX, pivotY);
        }

        void Init(float rotation, int pivotX, int pivotY)
        {
            Rotation = rotation;
            m_pivot = new Vector2(pivotX, pivotY);
        }

        /// <summary>
        /// The angle, in radians.
        /// </summary>
        public virtual float Rotation { get; set; }

        /// <summary>
        /// Radians a second; negative turns the other way.
        /// </summary>
        public virtual float Speed { get; set; }

        public override bool Update(GameTime gameTime)
        {
            Rotation += Speed * (float)gameTime.ElapsedGameTime.TotalSeconds;
            return base.Update(gameTime);
        }

        public override bool HandleContact(Collider subject, ref CollisionStruct data)
        {
            return subject.HandleHit(this);
        }

        protected override void DrawPicture(SpriteBatch spriteBatch, Texture2D picture, Rectangle screen)
        {
            Vector2 pivot = new Vector2(m_pivot.X < 0 ? picture.Width / 2f : m_pivot.X, m_pivot.Y < 0 ? picture.Height / 2f : m_pivot.Y);
            float scale = screen.Width / (float)picture.Width;
            Rectangle destination = new Rectangle(screen.X + (int)(pivot.X * scale), screen.Y + (int)(pivot.Y * scale), screen.Width, screen.Height);
            spriteBatch.Draw(picture, destination, null, TintColor, Rotation, pivot, CurrentSpriteEffects, 0f);
        }
    }
}
