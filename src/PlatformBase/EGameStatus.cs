namespace PlatformBase
{
    /// <summary>
    /// The state of a run: playing, dead (energy gone), finished (the run is over), won (the
    /// game completed) or canceled (a run ended without a result).
    /// </summary>
    public enum EGameStatus
    {
        Playing,
        Dead,
        Finished,
        win,
        canceled,
    }
}
