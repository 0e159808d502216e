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
    public class Hero : HeroBase
    {
        public Hero(ContentManager p0, string p1, string p2) : base(p0, p1, p2) { }
        public virtual List<CollisionStruct> CollisionStructList { get; set; }
        public virtual PlatformanceBase.PlatformanceCompletionEnum Completion { get; set; }
        public virtual Movable CurrentDieFx { get; set; }
        public virtual Movable CurrentHitFx { get; set; }
        public virtual EGameStatus GameStatus { get; set; }
        public virtual float JumpSpeed { get; set; }
        public virtual int NbHits { get; set; }
        public virtual void OnMove() { }
        public virtual bool OnPreReparent() { return default(bool); }
        public virtual void OnReparented() { }
        public virtual object Parent { get; set; }
        public virtual void RefreshState() { }
        public virtual void ResetSpeed() { }
    }
}
