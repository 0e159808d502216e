namespace PlatformBase
{
    /// <summary>
    /// What the hero is doing: in the dungeon (0, where the game starts) it uses its items, in the
    /// garden its tools. Practice and Challenger are the same two values.
    /// </summary>
    public enum PlayMode
    {
        Dungeon,
        Garden,
        Practice = Dungeon,
        Challenger = Garden,
    }
}
