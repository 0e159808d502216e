using Microsoft.Xna.Framework;

namespace PlatformBase
{
    /// <summary>
    /// Moves a movable: Update advances its position, and the collision pass pushes it back out
    /// of what it runs into through the Repulse calls.
    /// </summary>
    public interface IPositionUpdater
    {
        Vector2 GetPosition();
        void SetPosition(Vector2 position);
        void RightRepulse(Collidable other);
        void LeftRepulse(Collidable other);
        void UpRepulse(Collidable other);
        void DownRepulse(Collidable other, bool crush);
        bool AcceptDownCollision(bool down);
        bool Update(GameTime gameTime);
    }
}
