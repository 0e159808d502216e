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
    public class DisplayWindow
    {
        public DisplayWindow(Viewport p0, float[] p1, int p2, Point p3, Point p4, bool p5, int p6, int p7, float p8, float p9) { }
        public virtual void AutoCenter(float p0, float p1) { }
        public virtual Point GetLeftUpPointInMainFrame() { return default(Point); }
        public virtual Vector2 Scroll { get; set; }
        public event EventHandler ScrollProcessed;
        public virtual bool TransformSpriteRectangle(Rectangle p0, out Rectangle p1, bool p2) { p1 = default; return default(bool); }
        public virtual Rectangle WindowRectangle { get; set; }
        public virtual void ZoomIn() { }
        public virtual int ZoomIndex { get; set; }
        public virtual Dictionary<int, float> ZoomValues { get; set; }
    }
}
