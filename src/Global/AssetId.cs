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
using Highscores2;

public enum AssetId
{
    AutoButton,
    ButtonA,
    ButtonB,
    ButtonX,
    ButtonY,
    Cursor,
    GItem11,
    GItem12,
    GItem13,
    GItem14,
    GItem8,
    GuillemetOpen,
    Info,
    InfoButton,
    KeyDown,
    KeyEnter,
    KeyEscape,
    KeyLeft,
    KeyRight,
    KeyUp,
    LevelFrame,
    RightStick,
    Start,
    TC16,
    TC6 = 6,
    TC7 = 7,
}
