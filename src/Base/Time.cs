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
    public class Time
    {
        public static void Get(out int p0, out int p1) { p0 = default; p1 = default; }
        public static void Get(out int p0, out int p1, out int p2) { p0 = default; p1 = default; p2 = default; }
        public static long GetTotalPlayedTime() { return default(long); }
        public static void Pause() { }
        public static void Reset() { }
        public static void Resume() { }
        public static void Set(long p0) { }
    }
}
