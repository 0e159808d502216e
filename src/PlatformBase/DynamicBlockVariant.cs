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
    /// The value is the mover pool offset: a mover spawns from pool 40 + variant, that is creature
    /// kind 4 + variant, so a static block's board symbol 7 spawns a static block again.
    /// </summary>
    public enum DynamicBlockVariant
    {
        Const_DynamicBlockNormal = 0,
        Const_DynamicBlockSticky = 1,
        Const_DynamicBlockSuper = 2,
        Const_DynamicBlockStatic = 3,
    }
}
