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
using PlatformanceBase;
using PlatformBaseDataTypes;
using Controls;

namespace Highscores2
{
    public class Storage
    {
        public Storage() { }
        public virtual void AddGameType(string p0) { }
        public static Storage AttachInternal(Game p0, bool p1, FactoryFunction p2) { return default(Storage); }
        public static void GetGamerAndNetworkInfo(PlayerIndex p0, ref string p1, out ENetworkStatus p2) { p2 = default; }
        public static object Instance { get; set; }
        protected virtual void LoadDefaultOnlineScores() { }
        public static object MaxHighscoresPerGametypeLocal { get; set; }
        public static object MaxHighscoresPerGametypeOnline { get; set; }
        public virtual object gametypes { get; set; }
        public virtual object onlineHighscores { get; set; }
    }
}
