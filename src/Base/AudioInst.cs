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
    public class AudioInst
    {
        public AudioInst() { }
        public virtual void CheckPlayRandomMusics(int p0, int p1) { }
        public virtual void Initialize(ContentManager p0, string[] p1, DelaySoundName[] p2) { }
        public virtual void PlayMusic(int p0) { }
        public virtual void PlaySoundEffect(int p0) { }
        public virtual void StopMusic() { }
    }
}
