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

public enum AttackKind
{
    // The four basic kinds index the hero's item slots (0..3); kinds 4..37 are the build kinds,
    // numbered like BlockType 102..135.
    Single,
    Spread,
    Pierce,
    Area,
    DiggerRemover = 13,
    None = 38,
}
