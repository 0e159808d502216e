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
    public class PlatformHeroKindZero
    {
        public PlatformHeroKindZero(ContentManager p0, Texture2D p1, Texture2D p2, Color[] p3, IUpdatable p4, float p5, Hero p6, Vector2 p7, Vector2 p8, float p9, Vector2 p10, float p11, float p12, float p13) { }
        public PlatformHeroKindZero(ContentManager p0, string p1, string p2, IUpdatable p3, float p4, Hero p5, Vector2 p6, Vector2 p7, float p8, Vector2 p9, float p10, float p11, float p12) { }
    }
}
