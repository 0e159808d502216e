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
    public class GravityJetPositionUpdater : IPositionUpdater
    {
        public GravityJetPositionUpdater(Vector2 p0, Vector2 p1, float p2, Vector2 p3, float p4, float p5, float p6) { }
        public virtual void DownRepulse(Collidable collided, bool down) { }
        public virtual bool IsJetPackAllowed { get; set; }
        public virtual void LeftRepulse(Collidable Repulsor) { }
        public virtual float PositionX { get; set; }
        public virtual float PositionY { get; set; }
        public virtual void RightRepulse(Collidable Repulsor) { }
        public virtual float SpeedX { get; set; }
        public virtual int SpeedY { get; set; }
        public virtual void UpRepulse(Collidable Repulsor) { }
        public virtual bool Update(GameTime gameTime) { return default(bool); }
    }
}
