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
    public class GameStateManagementGame : Game
    {
        public static bool IsTrialMode() { return default(bool); }
        public static void OnExitingTrialMode(PlatformanceBaseGame p0) { }
        protected virtual void OnExiting(object sender, EventArgs args) { }
        protected virtual ScreenManager CreateScreenManager(Game game) { return default(ScreenManager); }
        protected virtual Storage AttachStorage(Game game, bool logInIfRequired) { return default(Storage); }
        public static ScreenManager screenManager { get; set; }
    }
}
