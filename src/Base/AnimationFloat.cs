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
    public class AnimationFloat
    {
        public AnimationFloat(int p0, float p1, int p2) { }
        public virtual float GetCurrentValue() { return default(float); }
        public virtual Animation.Interpolation InterpolationType { get; set; }
        public virtual void Play() { }
        public virtual Animation.PlayMode PlayingMode { get; set; }
        public virtual void update(int p0) { }
    }
}
