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
    /// Where the hero's game stands. A dead hero's game is canceled (game over); a finished one
    /// ends the run (finish); win is a completed game.
    /// </summary>
    public enum EGameStatus
    {
        Playing,
        Dead,
        Finished,
        win,
        canceled = Dead,
        finish = Finished,
    }
}
