/// <summary>
/// A tile's map state, stored in ItemData's material byte: 0 unexplored, 1 explored, 2 and 3
/// visited this trip from 0 and from 1 (DungeonLevelManager.AdvanceTileState).
/// </summary>
public enum BlockFlag
{
    None = 0,
    Solid = 1,
    Trou = 2,
    Cryps = 3,
    Mer = 4,
}
