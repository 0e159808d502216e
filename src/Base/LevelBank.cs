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
    public class LevelBank : Bank
    {
        public LevelBank(LevelBankManager p0) { }
        public virtual DungeonLevelManager CurrentBankManager { get; set; }
        public virtual GardenLevel CurrentLevel { get; set; }
        public virtual bool IsBankToUnload() { return default(bool); }
        public virtual List<Drawable> LayerObjectsList { get; set; } = new List<Drawable>();
        public virtual void TreatValues(Action<Drawable> p0) { }
    }
}
