using Microsoft.Xna.Framework.Content;

namespace PlatformBase
{
    /// <summary>
    /// The collider the player steers; menus and contact triggers know the hero by this type.
    /// </summary>
    public class HeroBase : Collider
    {
        /// <param name="pictureName">the hero's picture</param>
        /// <param name="collisionName">the texture whose size is the hero's collision box</param>
        public HeroBase(ContentManager contentManager, string pictureName, string collisionName)
            : base(contentManager, pictureName, collisionName, null)
        {
        }
    }
}
