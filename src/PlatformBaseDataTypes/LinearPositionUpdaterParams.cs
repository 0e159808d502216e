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
    public class LinearPositionUpdaterParams
    {
        public LinearPositionUpdaterParams() { }
        public LinearPositionUpdaterParams(Vector2 p0, float p1, Vector2 p2, Vector2 p3, bool p4) { Limit1 = p2; Limit2 = p3; }
        public virtual Vector2 Limit1 { get; set; }
        public virtual Vector2 Limit2 { get; set; }
    }
}
