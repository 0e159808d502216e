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
    public class MenuEntryIcon
    {
        public MenuEntryIcon(Texture2D p0, Texture2D p1) { }
        public virtual bool IsPulsing { get; set; }
        public virtual bool IsScaledDrawing { get; set; }
        public virtual Vector2 Position { get; set; }
        public event EventHandler<PlayerIndexEventArgs> Selected;
    }
}
