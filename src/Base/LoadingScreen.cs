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
    public class LoadingScreen
    {
        public static LoadingScreen Load(ScreenManager p0, bool p1, PlayerIndex? p2, string p3, string p4, Vector2 p5, string p6, GameScreen[] p7) { return default(LoadingScreen); }
        public static LoadingScreen Load(ScreenManager p0, bool p1, object p2, string p3, string p4, GameScreen[] p5) { return default(LoadingScreen); }
        public static LoadingScreen Load(ScreenManager p0, bool p1, object p2, string p3, string p4, BaseBackgroundScreen p5, BuyGameMenuScreen p6) { return default(LoadingScreen); }
        public virtual void Present(string p0, string p1) { }
    }
}
