using System;
using Microsoft.Xna.Framework;
using Base;
using PlatformBase;

namespace PlatformanceBase
{
    /// <summary>
    /// The game base of a platformer: a fixed frame rate, and the marketplace it asks about trial
    /// mode.
    /// </summary>
    public class PlatformanceBaseGame : GameStateManagementGame
    {
        public PlatformanceBaseGame(EFps fps)
        {
            IsFixedTimeStep = true;
            TargetElapsedTime = TimeSpan.FromSeconds(1.0 / (int)fps);
        }

        /// <summary>
        /// True asks the real marketplace; false would simulate one.
        /// </summary>
        protected void SetRealMarketPlace(bool real)
        {
            Marketplace.UseRealMarketPlace = real;
        }
    }
}
