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
    public class ArcPlatform
    {
        public ArcPlatform(ContentManager p0, object p1, object p2, object p3, ClusterSet p4, Hero p5, ArcKind p6, int p7) { }
        public ArcPlatform(ContentManager p0, ClusterSet p1, Hero p2, ArcKind p3, int p4) { }
        public virtual object CollisionColorArray { get; set; }
        public virtual object CollisionTex { get; set; }
        public virtual int Layer { get; set; }
        public virtual object PictureTex { get; set; }
    }
}
