using System;

namespace Highscores2
{
    /// <summary>
    /// One finished game: when, by whom, in which game type, its score, duration and completion,
    /// and extra data. A higher score is better, and between equal scores a higher duration.
    /// </summary>
    public class Highscore
    {
        public Highscore(DateTime date, string gamertag, string gametype, int score, int duration, int completion, string extra)
        {
            Date = date;
            Gamertag = gamertag;
            Gametype = gametype;
            Score = score;
            Duration = duration;
            Completion = completion;
            Extra = extra;
        }

        public DateTime Date { get; private set; }

        public string Gamertag { get; private set; }

        public string Gametype { get; private set; }

        public int Score { get; private set; }

        public int Duration { get; private set; }

        public int Completion { get; private set; }

        public string Extra { get; private set; }
    }
}
