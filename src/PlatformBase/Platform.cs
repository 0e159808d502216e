using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace PlatformBase
{
    /// <summary>
    /// Something to stand on and be stopped by: a solid collidable. A hero that lands on a platform
    /// rides it when it moves.
    /// </summary>
    public class Platform : Collidable
    {
        /// <param name="clusterSet">the cluster set of the level it is made for</param>
        /// <param name="collider">the collider it is made to meet (the hero)</param>
        public Platform(ContentManager contentManager, Texture2D picture, Texture2D collision, Color[] collisionColors, ClusterSet clusterSet, Collider collider)
            : base(contentManager, picture, collision, collisionColors, null)
        {
        }

        /// <param name="clusterSet">the cluster set of the level it is made for</param>
        /// <param name="collider">the collider it is made to meet (the hero)</param>
        public Platform(ContentManager contentManager, string pictureName, string collisionName, ClusterSet clusterSet, Collider collider)
            : base(contentManager, pictureName, collisionName, null)
        {
        }

        public override bool IsSolid
        {
            get { return true; }
        }
    }
}
