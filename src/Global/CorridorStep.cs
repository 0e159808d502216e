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

/// <summary>
/// CorridorGenerator draws the next step with Next(1, 3) and Next(3, 6), so the values run in
/// walking order from 1.
/// </summary>
public enum CorridorStep
{
    Right = 1,
    DescendLeft = 2,
    Left = 3,
    DescendRight = 4,
    End = 5,
}
