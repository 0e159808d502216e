using Microsoft.Xna.Framework;

namespace PlatformBase
{
    /// <summary>
    /// One contact found by a collision pass: what was touched and how far the mover was pushed
    /// out of it (zero when the touched thing is not solid).
    /// </summary>
    public class CollisionStruct
    {
        /// <summary>
        /// The gravity of the game, in pixels per frame; its Y is also the top falling speed of
        /// the heroes.
        /// </summary>
        public static Vector2 DefaultGravity { get; set; }

        public virtual Collidable Object { get; set; }

        /// <summary>
        /// How far the mover was moved out of Object.
        /// </summary>
        public virtual Vector2 Push { get; set; }
    }
}
