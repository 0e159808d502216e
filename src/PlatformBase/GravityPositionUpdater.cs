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
    public class GravityPositionUpdater
    {
        public GravityPositionUpdater(Vector2 p0, Vector2 p1, float p2, Vector2 p3, float p4, float p5, float p6) { }
        public virtual void DownRepulse(Collidable collidable, bool ignorable) { }
        public virtual void HandleEntry(float p0, float p1, float p2) { }
        public virtual bool IsActive { get; set; }
        public virtual void LeftRepulse(Collidable collidable) { }
        public static float NervesRatio { get; set; }
        public virtual Vector2 Position { get; set; }
        public virtual float PositionX { get; set; }
        public virtual float PositionY { get; set; }
        public virtual void RightRepulse(Collidable collidable) { }
        public virtual Vector2 Speed { get; set; }
        public virtual float SpeedX { get; set; }
        public virtual float SpeedY { get; set; }
        public virtual void UpRepulse(Collidable collidable) { }
        public virtual bool Update(GameTime gameTime) { return default(bool); }
    }
}
