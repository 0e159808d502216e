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
    /// The kind of a row of the save-slot list: the row that starts a new save, the row shown
    /// instead when every slot is taken, and a saved game.
    /// </summary>
    public enum ItemKind
    {
        Partial,
        Empty,
        Occupied,
    }
}
