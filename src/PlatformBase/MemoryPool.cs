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
        public virtual Pooled GetLockObject(int p0) { return default(Pooled); }
        public virtual void UnlockObject(Pooled p0) { }
        public virtual List<MemoryPoolStruct[]> m_objectArray { get; set; }
        public virtual List<int> m_objectPoolIndexArray { get; set; }
        public virtual List<int> m_objectPoolSizeArray { get; set; }
    }
}
