using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using PlatformBase;
using PlatformanceBase;
using PlatformBaseDataTypes;
using Controls;
using Highscores2;

namespace Base
{
    public class ValueDisplay
    {
        public ValueDisplay(int p0, int p1, float p2, float p3, int p4, float p5) { }
        public virtual void Add(int p0) { }
        public virtual void Draw(DisplayWindow p0, SpriteBatch p1, SpriteFont p2, Color p3, Point p4, string p5) { }
        public virtual void UpdateTime(GameTime p0) { }
    }
}
