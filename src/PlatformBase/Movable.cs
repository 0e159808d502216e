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
    public class Movable : TextureContainer
    {
        public Movable(ContentManager p0, Texture2D p1) : base(p0, null) { PictureTex = p1; }
        public Movable(ContentManager p0, string p1) : base(p0, p1) { }
        public virtual Movable Parent { get; set; }
        public virtual IPositionUpdater PositionUpdater { get; set; }
        public virtual ITextureUpdater TextureUpdater { get; set; }
        public virtual Point WorldPosition { get; set; }
    }
}
