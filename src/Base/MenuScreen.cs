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
    public class MenuScreen : GameScreen
    {
        public MenuScreen(IMenuEntriesLayouter p0) { }
        public virtual object MenuEntries { get; set; }
        public virtual EventHandler<PlayerIndexEventArgs> OnBackToHomeCaption { get; set; }
        protected virtual void OnCancel(PlayerIndex playerIndex) { }
        protected virtual void OnCancel(object p0, PlayerIndexEventArgs p1) { }
        protected virtual void OnSelectEntry(int entryIndex, PlayerIndex playerIndex) { }
        public virtual void bmf() { }
        public virtual void bmh() { }
    }
}
