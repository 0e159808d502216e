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
    public class BaseBackgroundScreen : GameScreen
    {
        public BaseBackgroundScreen() { }
        public virtual void DrawVersionNumber(SmartSpriteBatch p0, System.Reflection.Assembly p1, Vector2 p2, Color p3, Color p4, float p5) { }
        public virtual Texture2D backgroundTexture { get; set; }
        public virtual ContentManager content { get; set; }
    }
}
