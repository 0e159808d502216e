namespace Highscores2
{
    /// <summary>
    /// Whether the player's scores can reach the highscore network. There is no network service,
    /// so the player is always offline.
    /// </summary>
    public enum ENetworkStatus
    {
        OFFLINE,
    }
}
