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
    public class BaseAudio
    {
        public static AudioInst Instance { get; set; }
        public static bool MediaPlayerIsPaused() { return default(bool); }
        public static bool MediaPlayerIsPlaying() { return default(bool); }
        public static int MediaPlayerVolumeRecord { get; set; }
        public static void SetMediaPlayerVolume(int p0) { }
    }
}
