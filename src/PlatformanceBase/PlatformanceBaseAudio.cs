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
using PlatformBase;
using PlatformBaseDataTypes;
using Controls;
using Highscores2;

namespace PlatformanceBase
{
    public class PlatformanceBaseAudio
    {
        public static object Instance { get; set; }
    }
}
