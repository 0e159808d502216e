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
using PlatformanceBase;
using PlatformBaseDataTypes;
using Controls;
using Highscores2;

namespace PlatformBase
{
    /// <summary>
    /// What the hero is doing: in the dungeon (0, where the game starts) it uses its items, in the
    /// garden its tools. Practice and Challenger are the same two values.
    /// </summary>
    public enum PlayMode
    {
        Dungeon,
        Garden,
        Practice = Dungeon,
        Challenger = Garden,
    }
}
