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
using PlatformBase;
using PlatformanceBase;
using Controls;
using Highscores2;

namespace PlatformBaseDataTypes
{
    public class CircularPositionUpdaterParams
    {
        public CircularPositionUpdaterParams(CircularPositionUpdaterParams p0) { }
        public CircularPositionUpdaterParams(double p0, float p1, float p2, ECircularPlatformType p3) { }
        public virtual ECircularPlatformType CircularPlatformType { get; set; }
        public virtual float DistanceToParentPivot { get; set; }
        public virtual float StartAngle { get; set; }
    }
}
