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
using PlatformBaseDataTypes;
using Highscores2;

namespace Controls
{
    public class TextControl : Control
    {
        public TextControl() { }
        public TextControl(string p0, SpriteFont p1, Color p2, Vector2 p3, float p4) { }
        public virtual Color Color { get; set; }
        public virtual SpriteFont Font { get; set; }
        public virtual float FontScale { get; set; }
        public virtual string Text { get; set; }
    }
}
