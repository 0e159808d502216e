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
    /// Which way a collider faces. The upper-case names are the same two values.
    /// </summary>
    public enum EHor
    {
        Left,
        Right,
        LEFT = Left,
        RIGHT = Right,
    }
}
