/*
 * Stamps one of two fixed 10 by 14 tile layouts onto the map at a given point. The constructor
 * gives RoomPlacer a 10 by 14 footprint. TryPlace picks a layout with a Random seeded from the
 * point, so a given point always gets the same layout. It then runs FindAnchor on that layout and
 * writes the tiles only if the base placement succeeds.
 */
using System;
using Microsoft.Xna.Framework;

public sealed class PatternSpawner : RoomPlacer
{
    /// <summary>
    /// Fourteen lines of ten entries, 140 in all, matching the footprint's width and height. Adding
    /// or removing an entry breaks that match.
    /// </summary>
    private TileKind[] firstPattern = new TileKind[]
    {
        NoTile, NoTile, StartTile, NoTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile,
        NoTile, NoTile, NoTile, NoTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, EmptyTile,
        UndefinedTile, DungeonTile, NoTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, EmptyTile,
        UndefinedTile, DungeonTile, PipeTileC, PipeTileB, PipeTileB, PipeTileB, PipeTileB, NoTile, UndefinedTile, UndefinedTile,
        UndefinedTile, DungeonTile, DungeonTile, DungeonTile, DungeonTile, DungeonTile, DungeonTile, PipeTileD, DungeonTile, UndefinedTile,
        UndefinedTile, DungeonTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, PipeTileD, DungeonTile, UndefinedTile,
        UndefinedTile, DungeonTile, NoTile, PipeTileB, PipeTileB, PipeTileB, NoTile, PipeTileD, DungeonTile, UndefinedTile,
        UndefinedTile, DungeonTile, PipeTileC, DungeonTile, DungeonTile, DungeonTile, TechnoTile, DungeonTile, DungeonTile, UndefinedTile,
        UndefinedTile, DungeonTile, PipeTileC, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile,
        UndefinedTile, DungeonTile, NoTile, PipeTileB, PipeTileB, NoTile, NoTile, NoTile, DungeonTile, UndefinedTile,
        UndefinedTile, DungeonTile, TechnoTile, DungeonTile, DungeonTile, NoTile, NoTile, PipeTileD, DungeonTile, UndefinedTile,
        UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, DungeonTile, PipeTileC, LadderTileB, PipeTileD, DungeonTile, UndefinedTile,
        EmptyTile, UndefinedTile, UndefinedTile, UndefinedTile, DungeonTile, DungeonTile, DungeonTile, DungeonTile, DungeonTile, EmptyTile,
        EmptyTile, EmptyTile, EmptyTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, EmptyTile, EmptyTile
    };

    /// <summary>
    /// Has the same 140-entry shape as firstPattern, and either array can be chosen for any point.
    /// </summary>
    private TileKind[] secondPattern = new TileKind[]
    {
        NoTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile,
        NoTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, DungeonTile,
        NoTile, UndefinedTile, NoTile, PipeTileF, PipeTileF, NoTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile,
        NoTile, NoTile, PipeTileF, DungeonTile, DungeonTile, NoTile, NoTile, UndefinedTile, UndefinedTile, UndefinedTile,
        StartTile, PipeTileF, DungeonTile, UndefinedTile, UndefinedTile, TechnoTile, PipeTileG, NoTile, UndefinedTile, UndefinedTile,
        NoTile, DungeonTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, DungeonTile, PipeTileG, NoTile, UndefinedTile,
        DungeonTile, DungeonTile, NoTile, NoTile, NoTile, UndefinedTile, UndefinedTile, DungeonTile, PipeTileH, UndefinedTile,
        UndefinedTile, DungeonTile, PipeTileG, TechnoTile, PipeTileF, NoTile, UndefinedTile, UndefinedTile, NoTile, UndefinedTile,
        UndefinedTile, DungeonTile, NoTile, DungeonTile, DungeonTile, PipeTileF, PipeTileF, PipeTileF, NoTile, UndefinedTile,
        UndefinedTile, DungeonTile, PipeTileH, DungeonTile, DungeonTile, DungeonTile, DungeonTile, DungeonTile, TechnoTile, UndefinedTile,
        UndefinedTile, DungeonTile, NoTile, NoTile, NoTile, DungeonTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile,
        UndefinedTile, DungeonTile, PipeTileG, LadderTileB, PipeTileH, DungeonTile, UndefinedTile, EmptyTile, EmptyTile, EmptyTile,
        UndefinedTile, DungeonTile, DungeonTile, DungeonTile, DungeonTile, DungeonTile, UndefinedTile, EmptyTile, EmptyTile, EmptyTile,
        EmptyTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile
    };

    /// <summary>
    /// Width 10 and height 14 must match the size of the pattern arrays.
    /// </summary>
    public PatternSpawner()
        : base(new Rectangle(0, 0, 10, 14), false)
    {
    }

    public override bool TryPlace(Point point)
    {
        // The seed is X plus 10 times Y, so point (3,2) gives 23. Points such as (13,1) share that
        // seed and therefore get the same choice.
        Random random = new Random(point.X + point.Y * 10);
        // Next(0, 2) returns 0 or 1, which picks the first or the second layout.
        TileKind[] pattern = random.Next(0, 2) == 0 ? firstPattern : secondPattern;
        FindAnchor(pattern);

        if (base.TryPlace(point))
        {
            // Tiles are written only after base.TryPlace accepts the point, using the footprint's
            // width and height.
            ApplyTiles(point, footprint.Width, footprint.Height, pattern);
            return true;
        }

        // On failure nothing is written, although FindAnchor has already run on the chosen
        // pattern.
        return false;
    }
}
