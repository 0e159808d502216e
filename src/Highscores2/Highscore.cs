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

namespace Highscores2
{
    public class Highscore
    {
        public Highscore(DateTime p0, string p1, string p2, int p3, int p4, int p5, string p6) { }
        public virtual GameSequence Completion { get; set; }
        public virtual object Date { get; set; }
        public virtual float Duration { get; set; }
        public virtual string Gamertag { get; set; }
        public virtual float Score { get; set; }
    }
}
