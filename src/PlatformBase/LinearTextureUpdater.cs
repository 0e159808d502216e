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
    public class LinearTextureUpdater : ITextureUpdater
    {
        public virtual Texture2D GetTexture() { return null; }
        public virtual bool Update(GameTime gameTime) { return false; }
        public LinearTextureUpdater(ContentManager p0, string[] p1, int p2, uint p3) { }
        public virtual int Clock { get; set; }
        public virtual void OnLoop() { }
    }
}
