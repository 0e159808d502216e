namespace PlatformBase
{
    /// <summary>
    /// The kind of a row of the save-slot list: the row that starts a new save, the row shown
    /// instead when every slot is taken, and a saved game.
    /// </summary>
    public enum ItemKind
    {
        Partial,
        Empty,
        Occupied,
    }
}
