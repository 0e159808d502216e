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
    public class BouncingPositionUpdater
    {
        public BouncingPositionUpdater(Vector2 p0, Vector2 p1) { }
        public virtual void ResetSpeed() { }
        public virtual Vector2 Speed { get; set; }
        public virtual decimal SpeedX { get; set; }
        public virtual decimal SpeedY { get; set; }
    }
}
