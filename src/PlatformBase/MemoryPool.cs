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
    public class MemoryPool
    {
        public MemoryPool(int p0) { }
        public virtual ObjectCreation CopyAnimatedPlatform { get; set; }
        public virtual ObjectCreation CopyHelpSign { get; set; }
        public virtual object CopyLevelDescriptor(int p0) { return default(object); }
        public virtual object CopyPickup(int p0) { return default(object); }
        public virtual ObjectCreation CopySecondTreasureChest { get; set; }
        public virtual ObjectCreation CopyTreasureChest { get; set; }
        public virtual ObjectCreation CreateAnimatedPlatform { get; set; }
        public virtual ObjectCreation CreateHelpSign { get; set; }
        public virtual object CreateLevelDescriptor(int p0) { return default(object); }
        public virtual object CreatePickup(int p0) { return default(object); }
        public virtual ObjectCreation CreateSecondTreasureChest { get; set; }
        public virtual ObjectCreation CreateStaticObjectA { get; set; }
        public virtual ObjectCreation CreateStaticObjectB { get; set; }
        public virtual ObjectCreation CreateStaticObjectC { get; set; }
        public virtual ObjectCreation CreateStaticObjectD { get; set; }
        public virtual ObjectCreation CreateTreasureChest { get; set; }
        public virtual Texture2D GetBlockTexture(int p0) { return default(Texture2D); }
        public virtual Movable GetLockObject(int p0) { return default(Movable); }
        public virtual Texture2D GetTextureResourceFromInt(int p0) { return default(Texture2D); }
        public virtual void UnlockObject(Pooled p0) { }
        public virtual List<MemoryPoolStruct[]> m_objectArray { get; set; }
        public virtual List<int> m_objectPoolIndexArray { get; set; }
        public virtual List<int> m_objectPoolSizeArray { get; set; }
    }
}
