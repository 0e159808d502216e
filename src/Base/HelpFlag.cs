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
    /// <summary>
    /// A help page's flag. A new hero's flags start enabled (the default value): ResetFlags sets
    /// only the hint slots, and the tutorial pages open while their flag is not disabled.
    /// </summary>
    public enum HelpFlag
    {
        EnabledMode,
        DisabledMode,
        NoShowMode,
    }
}
