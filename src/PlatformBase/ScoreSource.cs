/*
 * Two score sources; LocalHighscore, listed first, is zero and the default.
 */
namespace PlatformBase
{
    public enum ScoreSource
    {
        LocalHighscore,
        OnlineHighscore,
    }
}
