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
    public class LinearPositionUpdater : IPositionUpdater
    {
        public LinearPositionUpdater(LinearPositionUpdaterParams p0, bool p1) { }
        public LinearPositionUpdater(Vector2 p0, float p1, Vector2 p2, Vector2 p3, bool p4) { }
        public virtual void OnReachEnd() { }
        public virtual Vector2 Position { get; set; }
        public virtual float PositionX { get; set; }
        public virtual float PositionY { get; set; }
        public virtual void Set(LinearPositionUpdaterParams p0) { }
        public virtual bool Update(GameTime gt) { return default(bool); }
    }
}
