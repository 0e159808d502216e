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
    public class IChaser : Movable
    {
        public IChaser(ContentManager p0, IPositionUpdater p1, int p2, int p3, ITextureUpdater p4) : base(p0, (string)null) { PositionUpdater = p1; TextureUpdater = p4; }
        public virtual Movable AllocateItem() { return default(Movable); }
        public virtual void Initialize() { }

        /// <summary>
        /// One member of the chain, allocated through AllocateItem.
        /// </summary>
        public struct ChaserInfo
        {
            public Movable CurrentMovable;
        }
        public virtual ChaserInfo[] m_chaserInfoArray { get; set; }
    }
}
