using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace PlatformBase
{
    /// <summary>
    /// A shot: it hits (HandleHit) what it touches, and does not stop it.
    /// </summary>
    public class Bullet : Collidable
    {
        /// <param name="clusterSet">the cluster set of the level it is made for</param>
        /// <param name="collider">the collider it is made to meet (the hero)</param>
        public Bullet(ContentManager contentManager, Texture2D picture, Texture2D collision, Color[] collisionColors, ClusterSet clusterSet, Collider collider)
            : base(contentManager, picture, collision, collisionColors, null)
        {
        }

        /// <param name="clusterSet">the cluster set of the level it is made for</param>
        /// <param name="collider">the collider it is made to meet (the hero)</param>
        public Bullet(ContentManager contentManager, string pictureName, string collisionName, ClusterSet clusterSet, Collider collider)
            : base(contentManager, pictureName, collisionName, null)
        {
        }

        public override bool HandleContact(Collider other, ref CollisionStruct contactParameters)
        {
            return other.HandleHit(this);
        }
    }
}
