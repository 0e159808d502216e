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
    /// The state of a run: playing, dead (energy gone), finished (the run is over), won (the
    /// game completed) or canceled (a run ended without a result).
    /// </summary>
    public enum EGameStatus
    {
        Playing,
        Dead,
        Finished,
        win,
        canceled,
    }
}
