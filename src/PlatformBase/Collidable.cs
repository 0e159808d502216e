using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace PlatformBase
{
    /// <summary>
    /// A collider that other colliders run into: the level keeps the collidables of its loaded
    /// objects in its cluster set, and each collision pass tests the moving colliders against
    /// them. A solid collidable (IsSolid) also stops what runs into it; the others are only
    /// touched.
    /// </summary>
    public class Collidable : Collider
    {
        public Collidable(ContentManager contentManager, Texture2D picture, Texture2D collision, Color[] collisionColors, string name)
            : base(contentManager, picture, collision, collisionColors, name)
        {
        }

        public Collidable(ContentManager contentManager, string pictureName, string collisionName, string name)
            : base(contentManager, pictureName, collisionName, name)
        {
        }

        /// <summary>
        /// Whether colliders are pushed out of this collidable.
        /// </summary>
        public virtual bool IsSolid
        {
            get { return false; }
        }
    }
}
