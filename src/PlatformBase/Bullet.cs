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
    public class Bullet : Movable
    {
        public Bullet(ContentManager p0, Texture2D p1, Texture2D p2, Color[] p3, ClusterSet p4, Collider p5) : base(p0, p1) { CollisionTex = p2; CollisionColorArray = p3; }
        public Bullet(ContentManager p0, string p1, string p2, ClusterSet p3, Collider p4) : base(p0, p1) { }
        public virtual Color[] CollisionColorArray { get; set; }
        public virtual Texture2D CollisionTex { get; set; }
        public virtual LinearTextureUpdater TextureUpdater { get; set; }
    }
}
