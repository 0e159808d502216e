using System;

namespace Highscores2
{
    /// <summary>
    /// The clock that highscores are dated by.
    /// </summary>
    public static class Timing
    {
        public static long NowTicks
        {
            get { return DateTime.Now.Ticks; }
        }
    }
}
