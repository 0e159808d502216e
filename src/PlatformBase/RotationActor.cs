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
    public class RotationActor : Movable
    {
        public RotationActor(ContentManager p0, Texture2D p1, Texture2D p2, Color[] p3, ClusterSet p4, Collider p5, float p6, int p7, int p8) : base(p0, p1) { CollisionTex = p2; CollisionColorArray = p3; }
        public RotationActor(ContentManager p0, string p1, string p2, ClusterSet p3, Collider p4, float p5, int p6, int p7) : base(p0, p1) { }
        public virtual Color[] CollisionColorArray { get; set; }
        public virtual Texture2D CollisionTex { get; set; }
        public virtual bool HandleContact(Collider subject, ref CollisionStruct data) { return default(bool); }
        public virtual int Rotation { get; set; }
        public virtual float Speed { get; set; }
    }
}
