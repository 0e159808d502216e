/*
 * A fixed room placer whose rectangle spans MapColumns by MapRows from the origin. DrawTiles
 * stamps the static TileLayout by passing ApplyTiles a position and the footprint's width and
 * height. The position is the dungeon's centre tile shifted by MapOffset. All the configuration
 * lives in public static fields, so size, offset and contents are shared by every instance and can
 * be changed from outside between calls.
 */
using TreasureHunt;

internal sealed class TileMapLayer : RoomPlacer
{
    /// <summary>
    /// MapColumns and MapRows are read only here, and Rectangle is a struct. Changing those fields
    /// later does not alter the rectangle an existing instance was built with.
    /// </summary>
    public TileMapLayer() : base(new Microsoft.Xna.Framework.Rectangle(0, 0, TileMapLayer.MapColumns, TileMapLayer.MapRows), false)
    {
    }

    public void DrawTiles()
    {
        // The position is recomputed on every call, so it follows any change to
        // DungeonLevelManager.CenterTile or MapOffset. The width and height come from the
        // inherited footprint, not directly from MapColumns and MapRows.
        this.ApplyTiles(TileMapLayer.GetMapPosition(), footprint.Width, footprint.Height, TileMapLayer.TileLayout);
    }

    public static Microsoft.Xna.Framework.Point GetMapPosition()
    {
        // With the offset (-18, -13), a centre tile of (40, 30) gives (22, 17). A centre tile of
        // (10, 5) gives (-8, -8), so the result can be negative when the centre lies near the
        // level's origin.
        return new Microsoft.Xna.Framework.Point(DungeonLevelManager.CenterTile.X + TileMapLayer.MapOffset.X, DungeonLevelManager.CenterTile.Y + TileMapLayer.MapOffset.Y);
    }

    /// <summary>
    /// Every entry is a TileKind constant from RoomPlacer: EmptyTile, NoTile, TechnoTile, OreTileA
    /// to OreTileI, GemTileA to GemTileE and one LadderTileD. The array goes to ApplyTiles
    /// unchanged on each DrawTiles call. Because the field is public, static and mutable, editing
    /// an entry or reassigning the array changes what every later DrawTiles places, for all
    /// instances.
    /// </summary>
    public static TileKind[] TileLayout = new TileKind[]
    {
        RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile,
        RoomPlacer.TechnoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile,
        RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.OreTileH, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile,
        RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile,
        RoomPlacer.EmptyTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile,

        RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.TechnoTile, RoomPlacer.NoTile, RoomPlacer.NoTile,
        RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile,
        RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.OreTileH, RoomPlacer.OreTileF, RoomPlacer.OreTileG, RoomPlacer.NoTile, RoomPlacer.NoTile,
        RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile,
        RoomPlacer.NoTile, RoomPlacer.EmptyTile, RoomPlacer.TechnoTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile,

        RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.TechnoTile, RoomPlacer.NoTile, RoomPlacer.NoTile,
        RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile,
        RoomPlacer.NoTile, RoomPlacer.OreTileF, RoomPlacer.OreTileG, RoomPlacer.OreTileG, RoomPlacer.OreTileF, RoomPlacer.OreTileF, RoomPlacer.NoTile,
        RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile,
        RoomPlacer.NoTile, RoomPlacer.EmptyTile, RoomPlacer.TechnoTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile,

        RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.NoTile,
        RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile,
        RoomPlacer.OreTileG, RoomPlacer.OreTileG, RoomPlacer.OreTileF, RoomPlacer.OreTileF, RoomPlacer.OreTileF, RoomPlacer.OreTileF, RoomPlacer.OreTileG,
        RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile,
        RoomPlacer.NoTile, RoomPlacer.EmptyTile, RoomPlacer.TechnoTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile,

        RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile,
        RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.OreTileF,
        RoomPlacer.OreTileF, RoomPlacer.OreTileF, RoomPlacer.OreTileH, RoomPlacer.OreTileH, RoomPlacer.OreTileG, RoomPlacer.OreTileG, RoomPlacer.OreTileF,
        RoomPlacer.OreTileF, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile,
        RoomPlacer.NoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile,

        RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile,
        RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.OreTileF, RoomPlacer.OreTileF,
        RoomPlacer.OreTileH, RoomPlacer.OreTileH, RoomPlacer.OreTileG, RoomPlacer.OreTileG, RoomPlacer.OreTileF, RoomPlacer.OreTileF, RoomPlacer.OreTileF,
        RoomPlacer.OreTileG, RoomPlacer.OreTileG, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile,
        RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile,

        RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile,
        RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.OreTileC,
        RoomPlacer.OreTileC, RoomPlacer.OreTileC, RoomPlacer.OreTileC, RoomPlacer.OreTileC, RoomPlacer.OreTileC, RoomPlacer.OreTileC, RoomPlacer.OreTileC,
        RoomPlacer.OreTileC, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile,
        RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile,

        RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.NoTile, RoomPlacer.NoTile,
        RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.OreTileE, RoomPlacer.OreTileD, RoomPlacer.OreTileD, RoomPlacer.OreTileD,
        RoomPlacer.OreTileD, RoomPlacer.OreTileD, RoomPlacer.OreTileD, RoomPlacer.OreTileD, RoomPlacer.OreTileD, RoomPlacer.OreTileD, RoomPlacer.OreTileD,
        RoomPlacer.OreTileD, RoomPlacer.OreTileD, RoomPlacer.OreTileD, RoomPlacer.OreTileD, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile,
        RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile,

        RoomPlacer.EmptyTile, RoomPlacer.TechnoTile, RoomPlacer.EmptyTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile,
        RoomPlacer.NoTile, RoomPlacer.OreTileD, RoomPlacer.NoTile, RoomPlacer.OreTileD, RoomPlacer.OreTileA, RoomPlacer.OreTileA, RoomPlacer.OreTileA,
        RoomPlacer.OreTileA, RoomPlacer.OreTileA, RoomPlacer.OreTileA, RoomPlacer.OreTileA, RoomPlacer.OreTileA, RoomPlacer.OreTileA, RoomPlacer.OreTileA,
        RoomPlacer.OreTileA, RoomPlacer.OreTileA, RoomPlacer.OreTileA, RoomPlacer.OreTileD, RoomPlacer.NoTile, RoomPlacer.OreTileD, RoomPlacer.NoTile,
        RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile,

        RoomPlacer.EmptyTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile,
        RoomPlacer.GemTileD, RoomPlacer.OreTileD, RoomPlacer.OreTileA, RoomPlacer.OreTileD, RoomPlacer.OreTileA, RoomPlacer.OreTileC, RoomPlacer.OreTileC,
        RoomPlacer.OreTileB, RoomPlacer.OreTileA, RoomPlacer.GemTileA, RoomPlacer.OreTileA, RoomPlacer.OreTileA, RoomPlacer.OreTileA, RoomPlacer.OreTileC,
        RoomPlacer.OreTileC, RoomPlacer.OreTileB, RoomPlacer.OreTileA, RoomPlacer.OreTileD, RoomPlacer.OreTileA, RoomPlacer.OreTileD, RoomPlacer.OreTileD,
        RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile,

        RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.GemTileD,
        RoomPlacer.GemTileA, RoomPlacer.OreTileD, RoomPlacer.OreTileB, RoomPlacer.GemTileD, RoomPlacer.GemTileA, RoomPlacer.OreTileC, RoomPlacer.OreTileI,
        RoomPlacer.OreTileB, RoomPlacer.GemTileA, RoomPlacer.GemTileA, RoomPlacer.GemTileA, RoomPlacer.OreTileA, RoomPlacer.OreTileA, RoomPlacer.OreTileC,
        RoomPlacer.OreTileI, RoomPlacer.OreTileB, RoomPlacer.OreTileA, RoomPlacer.OreTileD, RoomPlacer.GemTileB, RoomPlacer.GemTileD, RoomPlacer.GemTileA,
        RoomPlacer.OreTileD, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile,

        RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.GemTileD, RoomPlacer.GemTileA,
        RoomPlacer.GemTileA, RoomPlacer.GemTileD, RoomPlacer.GemTileB, RoomPlacer.GemTileD, RoomPlacer.GemTileA, RoomPlacer.GemTileC, RoomPlacer.GemTileB,
        RoomPlacer.GemTileB, RoomPlacer.GemTileA, RoomPlacer.GemTileA, RoomPlacer.GemTileA, RoomPlacer.OreTileA, RoomPlacer.OreTileA, RoomPlacer.OreTileC,
        RoomPlacer.OreTileB, RoomPlacer.OreTileB, RoomPlacer.OreTileA, RoomPlacer.OreTileD, RoomPlacer.GemTileB, RoomPlacer.GemTileD, RoomPlacer.GemTileA,
        RoomPlacer.OreTileA, RoomPlacer.OreTileD, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile,

        RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.NoTile, RoomPlacer.GemTileD, RoomPlacer.GemTileA, RoomPlacer.GemTileE,
        RoomPlacer.GemTileA, RoomPlacer.GemTileD, RoomPlacer.GemTileC, RoomPlacer.GemTileD, RoomPlacer.GemTileA, RoomPlacer.GemTileA, RoomPlacer.GemTileA,
        RoomPlacer.GemTileA, RoomPlacer.GemTileA, RoomPlacer.GemTileA, RoomPlacer.GemTileA, RoomPlacer.OreTileA, RoomPlacer.OreTileA, RoomPlacer.OreTileA,
        RoomPlacer.OreTileA, RoomPlacer.OreTileA, RoomPlacer.OreTileA, RoomPlacer.GemTileD, RoomPlacer.GemTileC, RoomPlacer.GemTileD, RoomPlacer.GemTileA,
        RoomPlacer.GemTileE, RoomPlacer.GemTileA, RoomPlacer.GemTileD, RoomPlacer.NoTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile,

        RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.GemTileD, RoomPlacer.GemTileA, RoomPlacer.GemTileA, RoomPlacer.GemTileA,
        RoomPlacer.GemTileA, RoomPlacer.GemTileD, RoomPlacer.NoTile, RoomPlacer.GemTileD, RoomPlacer.GemTileB, RoomPlacer.GemTileB, RoomPlacer.GemTileB,
        RoomPlacer.GemTileB, RoomPlacer.GemTileB, RoomPlacer.GemTileB, RoomPlacer.GemTileB, RoomPlacer.OreTileB, RoomPlacer.OreTileB, RoomPlacer.OreTileB,
        RoomPlacer.OreTileB, RoomPlacer.OreTileB, RoomPlacer.OreTileB, RoomPlacer.GemTileD, RoomPlacer.NoTile, RoomPlacer.GemTileD, RoomPlacer.GemTileA,
        RoomPlacer.GemTileA, RoomPlacer.GemTileA, RoomPlacer.GemTileA, RoomPlacer.GemTileD, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile,

        RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.NoTile, RoomPlacer.GemTileB, RoomPlacer.GemTileB, RoomPlacer.GemTileB,
        RoomPlacer.GemTileB, RoomPlacer.GemTileB, RoomPlacer.NoTile, RoomPlacer.GemTileB, RoomPlacer.GemTileD, RoomPlacer.OreTileH, RoomPlacer.GemTileD,
        RoomPlacer.OreTileH, RoomPlacer.GemTileD, RoomPlacer.OreTileH, RoomPlacer.GemTileD, RoomPlacer.OreTileH, RoomPlacer.GemTileD, RoomPlacer.OreTileH,
        RoomPlacer.OreTileD, RoomPlacer.OreTileH, RoomPlacer.GemTileD, RoomPlacer.GemTileB, RoomPlacer.NoTile, RoomPlacer.GemTileB, RoomPlacer.GemTileB,
        RoomPlacer.OreTileB, RoomPlacer.OreTileB, RoomPlacer.OreTileB, RoomPlacer.NoTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile,

        RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile,
        RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.GemTileB, RoomPlacer.GemTileB,
        RoomPlacer.GemTileB, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.GemTileB,
        RoomPlacer.OreTileB, RoomPlacer.OreTileB, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile,
        RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile,

        RoomPlacer.EmptyTile, RoomPlacer.TechnoTile, RoomPlacer.EmptyTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile,
        RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.GemTileC, RoomPlacer.GemTileC,
        RoomPlacer.GemTileC, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.GemTileC,
        RoomPlacer.GemTileC, RoomPlacer.OreTileC, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile,
        RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile,

        RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile,
        RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.GemTileE, RoomPlacer.GemTileD, RoomPlacer.GemTileD,
        RoomPlacer.GemTileD, RoomPlacer.GemTileD, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.GemTileE, RoomPlacer.GemTileD,
        RoomPlacer.GemTileD, RoomPlacer.OreTileD, RoomPlacer.OreTileD, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile,
        RoomPlacer.NoTile, RoomPlacer.OreTileE, RoomPlacer.OreTileD, RoomPlacer.NoTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile,

        RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile,
        RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.GemTileA, RoomPlacer.GemTileA, RoomPlacer.GemTileA,
        RoomPlacer.GemTileA, RoomPlacer.GemTileA, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.GemTileA, RoomPlacer.GemTileA,
        RoomPlacer.GemTileA, RoomPlacer.GemTileA, RoomPlacer.OreTileA, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.LadderTileD,
        RoomPlacer.NoTile, RoomPlacer.OreTileA, RoomPlacer.OreTileA, RoomPlacer.NoTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.TechnoTile,

        RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile,
        RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.GemTileA, RoomPlacer.GemTileA, RoomPlacer.GemTileA,
        RoomPlacer.GemTileA, RoomPlacer.GemTileA, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.GemTileA, RoomPlacer.GemTileA,
        RoomPlacer.GemTileA, RoomPlacer.GemTileA, RoomPlacer.OreTileA, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.GemTileD,
        RoomPlacer.GemTileD, RoomPlacer.GemTileA, RoomPlacer.OreTileA, RoomPlacer.NoTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.TechnoTile,

        RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile,
        RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.GemTileB, RoomPlacer.GemTileB, RoomPlacer.GemTileB,
        RoomPlacer.GemTileB, RoomPlacer.GemTileB, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.GemTileB, RoomPlacer.GemTileB,
        RoomPlacer.GemTileB, RoomPlacer.GemTileB, RoomPlacer.OreTileB, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.GemTileA,
        RoomPlacer.GemTileA, RoomPlacer.GemTileA, RoomPlacer.GemTileA, RoomPlacer.NoTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.TechnoTile,

        RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile,
        RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile,
        RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile,
        RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile,
        RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.NoTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.TechnoTile,

        RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile,
        RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.TechnoTile, RoomPlacer.NoTile,
        RoomPlacer.NoTile, RoomPlacer.TechnoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.TechnoTile, RoomPlacer.NoTile,
        RoomPlacer.NoTile, RoomPlacer.TechnoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile,
        RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.TechnoTile, RoomPlacer.NoTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.TechnoTile,

        RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile,
        RoomPlacer.TechnoTile, RoomPlacer.NoTile, RoomPlacer.TechnoTile, RoomPlacer.NoTile, RoomPlacer.TechnoTile, RoomPlacer.NoTile, RoomPlacer.NoTile,
        RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.TechnoTile, RoomPlacer.NoTile, RoomPlacer.TechnoTile, RoomPlacer.NoTile, RoomPlacer.NoTile,
        RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.TechnoTile, RoomPlacer.NoTile, RoomPlacer.TechnoTile, RoomPlacer.NoTile, RoomPlacer.TechnoTile,
        RoomPlacer.NoTile, RoomPlacer.TechnoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.TechnoTile,

        RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile,
        RoomPlacer.TechnoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.TechnoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile,
        RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.TechnoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile,
        RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.TechnoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.TechnoTile,
        RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile,

        RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.NoTile, RoomPlacer.NoTile,
        RoomPlacer.TechnoTile, RoomPlacer.NoTile, RoomPlacer.TechnoTile, RoomPlacer.NoTile, RoomPlacer.TechnoTile, RoomPlacer.NoTile, RoomPlacer.NoTile,
        RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.TechnoTile, RoomPlacer.NoTile, RoomPlacer.TechnoTile, RoomPlacer.NoTile, RoomPlacer.NoTile,
        RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.TechnoTile, RoomPlacer.NoTile, RoomPlacer.TechnoTile, RoomPlacer.NoTile, RoomPlacer.TechnoTile,
        RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile,

        RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.NoTile, RoomPlacer.NoTile,
        RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.TechnoTile, RoomPlacer.NoTile,
        RoomPlacer.NoTile, RoomPlacer.TechnoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.TechnoTile, RoomPlacer.NoTile,
        RoomPlacer.NoTile, RoomPlacer.TechnoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile,
        RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile,

        RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile,
        RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.NoTile,
        RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile,
        RoomPlacer.NoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile,
        RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile,

        RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile,
        RoomPlacer.TechnoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.TechnoTile, RoomPlacer.NoTile,
        RoomPlacer.TechnoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.TechnoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.TechnoTile,
        RoomPlacer.NoTile, RoomPlacer.TechnoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.TechnoTile,
        RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile,

        RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile,
        RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.TechnoTile, RoomPlacer.NoTile,
        RoomPlacer.TechnoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.TechnoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.TechnoTile,
        RoomPlacer.NoTile, RoomPlacer.TechnoTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile,
        RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile,

        RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile,
        RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.TechnoTile, RoomPlacer.EmptyTile,
        RoomPlacer.TechnoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.TechnoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.TechnoTile,
        RoomPlacer.EmptyTile, RoomPlacer.TechnoTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile,
        RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile,

        RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile,
        RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.TechnoTile, RoomPlacer.EmptyTile,
        RoomPlacer.TechnoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.TechnoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.TechnoTile,
        RoomPlacer.EmptyTile, RoomPlacer.TechnoTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile,
        RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile
    };

    /// <summary>
    /// This shift is added to the centre tile in GetMapPosition, moving the position handed to
    /// ApplyTiles 18 columns and 13 rows toward the origin.
    /// </summary>
    public static Microsoft.Xna.Framework.Point MapOffset = new Microsoft.Xna.Framework.Point(-18, -13);

    /// <summary>
    /// This is read when an instance is constructed, to size the base rectangle.
    /// </summary>
    public static int MapColumns = 35;

    /// <summary>
    /// Like MapColumns, this is read only by the constructor, so existing instances keep the height
    /// they were built with.
    /// </summary>
    public static int MapRows = 32;
}
