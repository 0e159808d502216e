/*
 * Carries a keyboard key array and a volume state, each freely read and set.
 */
using Microsoft.Xna.Framework.Input;

namespace PlatformBase
{
    public class BBOptions
    {
        public BBOptions() { }
        public virtual Keys[] KeyboardConfiguration { get; set; }
        public TreasureHunt.VolumeStates Volume { get; set; }
    }
}
