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
    public class LevelBase : Collidable
    {
        public LevelBase(ContentManager p0) : base(p0, null, null, null) { }
        public virtual Collider CurrentHero { get; set; }
        public virtual List<Drawable> LayerObjectsList { get; set; } = new List<Drawable>();
    }
}
