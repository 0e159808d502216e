namespace Highscores2
{
    /// <summary>
    /// The highscore network session. There is no highscore server, so no session is ever made
    /// and Instance stays null.
    /// </summary>
    public sealed class Network
    {
        public static Network Instance { get; private set; }
    }
}
