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
    public class MenuEntryIconWithText : MenuEntry
    {
        public MenuEntryIconWithText(Texture2D p0, Texture2D p1, string p2, SpriteFont p3, Vector2 p4) { }
        public virtual float FontScale { get; set; }
        public event EventHandler<PlayerIndexEventArgs> Selected;
        public virtual Color SelectedColor { get; set; }
        public virtual bool TextOnlyIfSelected { get; set; }
    }
}
