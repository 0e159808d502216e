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
    public class Platform : Collidable
    {
        public Platform(ContentManager p0, Texture2D p1, Texture2D p2, Color[] p3, ClusterSet p4, Collider p5) : base(p0, p1, p2, p3, null) { }
        public Platform(ContentManager p0, string p1, string p2, ClusterSet p3, Collider p4) : base(p0, p1, p2, null) { }
    }
}
