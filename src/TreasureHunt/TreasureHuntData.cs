/*
 * Holds the Rewards, Flopwards and Options sets and resets the options to volume on with a fixed
 * 24-key layout. A reset rewrites only the options.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Input.Touch;
using PlatformBase;
using Base;

namespace TreasureHunt
{
    public enum VolumeStates
    {
        /// <summary>
        /// Off is 0, so an unset VolumeStates reads as Off.
        /// </summary>
        Off,
        On,
    }

    #region  TreasureHuntData class
    public class TreasureHuntData
    {
        /// <summary>
        /// Created with the object, before the empty constructor body runs.
        /// </summary>
        public BBRewards Rewards = new BBRewards();
        public BBFlopwards Flopwards = new BBFlopwards();
        public BBOptions Options = new BBOptions();

        public TreasureHuntData()
        {
        }

        public void InitOptionsParams()
        {
            // Everything will be default - just define specific exceptions bellow.
            Options.Volume = VolumeStates.On;

            // The explicit length 24 must equal the number of listed keys, or the code will not
            // compile. Each call replaces the whole array. Escape, D, Enter and R each appear
            // twice, in separate slots.
            Options.KeyboardConfiguration = new Keys[24]
            {
                Keys.Up,
                Keys.Down,
                Keys.Left,
                Keys.Right,
                Keys.Space,
                Keys.Enter,
                Keys.M,
                Keys.I,
                Keys.D,
                Keys.LeftAlt,
                Keys.R,
                Keys.F1,
                Keys.F2,
                Keys.F3,
                Keys.F4,
                Keys.Tab,
                Keys.Escape,
                Keys.Escape,
                Keys.D,
                Keys.Enter,
                Keys.C,
                Keys.R,
                Keys.H,
                Keys.P,
            };
        }

        public void ResetGameAndGamerParams()
        {
            // Rewards and Flopwards keep their contents; only the options are rewritten.
            InitOptionsParams();
        }
    }
    #endregion // TreasureHuntData class
}
