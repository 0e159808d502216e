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
using PlatformBaseDataTypes;
using Controls;
using Highscores2;

namespace PlatformanceBase
{
    public class PlatformanceCompletionEnum : IEnum
    {
        public PlatformanceCompletionEnum() { }
        public virtual bool EqualEquals(IEnum obj) { return default(bool); }
        public virtual void Equals(IEnum obj) { }
        public virtual IEnum GetDefault() { return default(IEnum); }
        public virtual IEnum GetLeavePrincess() { return default(IEnum); }
        public virtual IEnum GetPrincess() { return default(IEnum); }
        public virtual int GetValue() { return default(int); }
        public virtual void SetDefault() { }
        public virtual void SetLeavePrincess() { }
        public virtual void SetPrincess() { }
        public static IPlatformanceEnumCreator m_Creator { get; set; }
    }
}
