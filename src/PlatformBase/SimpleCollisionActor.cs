using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace PlatformBase
{
    /// <summary>
    /// A thing in the level that the hero touches without being stopped: a chest, a sign, a
    /// pickup. What the touch does is its CurrentContactTrigger, and HandleContact.
    /// </summary>
    public class SimpleCollisionActor : Collidable
    {
        /// <param name="clusterSet">the cluster set of the level it is made for</param>
        /// <param name="collider">the collider it is made to meet (the hero)</param>
        public SimpleCollisionActor(ContentManager contentManager, Texture2D picture, Texture2D collision, Color[] collisionColors, ClusterSet clusterSet, Collider collider)
            : base(contentManager, picture, collision, collisionColors, null)
        {
        }

        /// <param name="clusterSet">the cluster set of the level it is made for</param>
        /// <param name="collider">the collider it is made to meet (the hero)</param>
        public SimpleCollisionActor(ContentManager contentManager, string pictureName, string collisionName, ClusterSet clusterSet, Collider collider)
            : base(contentManager, pictureName, collisionName, null)
        {
        }

        /// <summary>
        /// The movable that carries the actor in the level: the actor itself.
        /// </summary>
        public virtual Movable GetBody()
        {
            return this;
        }
    }
}
