using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Base;
using PlatformanceBase;
using PlatformBaseDataTypes;
using Controls;
using Highscores2;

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
