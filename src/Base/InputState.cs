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
    public class InputState
    {
        public InputState() { }
        public virtual List<GamePadState> CurrentGamePadStates { get; set; }
        public virtual List<KeyboardState> CurrentKeyboardStates { get; set; }
        public virtual MouseState CurrentMouseState { get; set; }
        public virtual List<bool> GamePadWasConnected { get; set; }
        public virtual bool IsMenuCancel(PlayerIndex? p0, out PlayerIndex p1) { p1 = default; return default(bool); }
        public virtual bool IsMenuDown(PlayerIndex? controllingPlayer) { return default(bool); }
        public virtual bool IsMenuLeft(PlayerIndex? controllingPlayer) { return default(bool); }
        public virtual bool IsMenuRight(PlayerIndex? controllingPlayer) { return default(bool); }
        public virtual bool IsMenuSelect(PlayerIndex? controllingPlayer, out PlayerIndex playerIndex) { playerIndex = default; return default(bool); }
        public virtual bool IsMenuUp(PlayerIndex? controllingPlayer) { return default(bool); }
        public virtual bool IsNewButtonPress(Buttons p0, PlayerIndex? p1, out PlayerIndex p2) { p2 = default; return default(bool); }
        public virtual bool IsNewKeyPress(Keys p0, PlayerIndex? p1, out PlayerIndex p2) { p2 = default; return default(bool); }
        public virtual bool IsNewMouseButtonPress(object p0) { return default(bool); }
        public virtual bool IsPauseGame(PlayerIndex? p0) { return default(bool); }
        public static bool ms_usingKeyboard { get; set; }
    }
}
