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
    public class BaseRewardsManager
    {
        public BaseRewardsManager() { }
        public virtual void DrawInRewardScreen() { }
        public virtual void DrawMessage(GameTime p0) { }
        public virtual void Initialize(ScreenManager screenManager, ContentManager content) { }
        public virtual bool ProcessReward(int p0) { return default(bool); }
        public virtual float m_fontScale { get; set; }
        public virtual Texture2D m_msgBackground { get; set; }
        public virtual BaseRewardItem[] ms_rewardsArray { get; set; }
    }
}
