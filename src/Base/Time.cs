using System.Diagnostics;

namespace Base
{
    /// <summary>
    /// The play clock: the time played in the current game, in milliseconds, which runs except
    /// while paused.
    /// </summary>
    public static class Time
    {
        static long ms_accumulated;
        static Stopwatch ms_running = Stopwatch.StartNew();

        public static long GetTotalPlayedTime()
        {
            return ms_accumulated + ms_running.ElapsedMilliseconds;
        }

        /// <summary>
        /// Restarts the clock from zero.
        /// </summary>
        public static void Reset()
        {
            ms_accumulated = 0;
            ms_running.Restart();
        }

        /// <summary>
        /// Continues from a time played before, as a saved game does.
        /// </summary>
        public static void Set(long milliseconds)
        {
            ms_accumulated = milliseconds;
            if (ms_running.IsRunning)
                ms_running.Restart();
            else
                ms_running.Reset();
        }

        public static void Pause()
        {
            ms_running.Stop();
        }

        public static void Resume()
        {
            ms_running.Start();
        }

        /// <summary>
        /// The time played as whole minutes and the seconds past them.
        /// </summary>
        public static void Get(out int minutes, out int seconds)
        {
            long totalSeconds = GetTotalPlayedTime() / 1000;
            minutes = (int)(totalSeconds / 60);
            seconds = (int)(totalSeconds % 60);
        }

        /// <summary>
        /// The time played as hours, minutes and seconds.
        /// </summary>
        public static void Get(out int hours, out int minutes, out int seconds)
        {
            long totalSeconds = GetTotalPlayedTime() / 1000;
            hours = (int)(totalSeconds / 3600);
            minutes = (int)(totalSeconds / 60 % 60);
            seconds = (int)(totalSeconds % 60);
        }
    }

    /// <summary>
    /// A countdown advanced by the caller's elapsed time.
    /// </summary>
    public class TimerClock
    {
        int remaining;

        public TimerClock(int milliseconds)
        {
            remaining = milliseconds;
        }

        public void UpdateClock(int elapsedMilliseconds)
        {
            remaining -= elapsedMilliseconds;
        }

        public bool CheckEnded()
        {
            return remaining <= 0;
        }
    }
}
