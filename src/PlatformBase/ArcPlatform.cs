using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Base;

namespace PlatformBase
{
    /// <summary>
    /// A vein of treasure drawn in the rock behind a tile, see-through by the given opacity. It is
    /// scenery: nothing collides with it.
    /// </summary>
    public class ArcPlatform : Collider
    {
        /// <summary>
        /// The picture of each kind of vein.
        /// </summary>
        public static string GetPictureName(ArcKind kind)
        {
            return "Dungeon/Vein" + (int)kind;
        }

        /// <param name="clusterSet">the cluster set of the level it is made for</param>
        /// <param name="hero">the hero of that level</param>
        /// <param name="opacity">0 (invisible) to 255 (opaque)</param>
        public ArcPlatform(ContentManager contentManager, Texture2D picture, Texture2D collision, Color[] collisionColors, ClusterSet clusterSet, Hero hero, ArcKind kind, int opacity)
            : base(contentManager, picture, collision, collisionColors, null)
        {
            TintColor = Color.White * (opacity / 255f);
        }

        public ArcPlatform(ContentManager contentManager, ClusterSet clusterSet, Hero hero, ArcKind kind, int opacity)
            : base(contentManager, GetPictureName(kind), GetPictureName(kind), null)
        {
            TintColor = Color.White * (opacity / 255f);
        }
    }
}
