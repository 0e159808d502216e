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

using Base;

namespace PlatformanceBase
{
    public class PlatformanceBaseGame : GameStateManagementGame
    {
        public PlatformanceBaseGame(EFps p0) { }
        public virtual void SetRealMarketPlace(bool p0) { }
    }
}
