/*
 * Room placer that stamps one of two fixed tile layouts at a position. The layout is chosen by a
 * random generator seeded from that position, so a given position yields the same layout on every
 * call. TryPlace picks the layout, passes it to FindAnchor, then asks the base placer whether the
 * 15 by 22 footprint fits. Only after the base accepts does it write the tiles through ApplyTiles;
 * a refused position gets no tiles written.
 */
using System;
using Microsoft.Xna.Framework;

public sealed class RandomTileGenerator : RoomPlacer
{
    /// <summary>
    /// Two layouts, each 330 entries written as 22 rows of 15, the footprint's width and height.
    /// The first layout's StartTile sits in row 20 at column 0; the second's sits in row 5 at
    /// column 1. As an instance field, every generator builds its own copy of both arrays.
    /// </summary>
    TileKind[][] m_layouts = new TileKind[][]
    {
        new TileKind[]
        {
            EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile,
            EmptyTile, EmptyTile, EmptyTile, NoTile, NoTile, NoTile, TechnoTile, TechnoTile, TechnoTile, TechnoTile, NoTile, NoTile, EmptyTile, EmptyTile, EmptyTile,
            EmptyTile, EmptyTile, NoTile, NoTile, TechnoTile, TechnoTile, TechnoTile, TechnoTile, TechnoTile, TechnoTile, TechnoTile, NoTile, NoTile, EmptyTile, EmptyTile,
            EmptyTile, NoTile, NoTile, TechnoTile, UndefinedTile, NoTile, NoTile, NoTile, NoTile, NoTile, TechnoTile, UndefinedTile, NoTile, EmptyTile, EmptyTile,
            EmptyTile, NoTile, TechnoTile, TechnoTile, UndefinedTile, NoTile, LadderTileC, LadderTileE, NoTile, NoTile, NoTile, UndefinedTile, NoTile, EmptyTile, EmptyTile,
            EmptyTile, NoTile, NoTile, NoTile, UndefinedTile, TechnoTile, TechnoTile, TechnoTile, NoTile, NoTile, NoTile, UndefinedTile, UndefinedTile, EmptyTile, EmptyTile,
            EmptyTile, NoTile, NoTile, TechnoTile, UndefinedTile, NoTile, LadderTileE, NoTile, NoTile, TechnoTile, TechnoTile, UndefinedTile, EmptyTile, EmptyTile, EmptyTile,
            EmptyTile, EmptyTile, NoTile, NoTile, UndefinedTile, TechnoTile, TechnoTile, NoTile, NoTile, NoTile, NoTile, UndefinedTile, EmptyTile, EmptyTile, EmptyTile,
            EmptyTile, EmptyTile, EmptyTile, NoTile, UndefinedTile, UndefinedTile, TechnoTile, TechnoTile, TechnoTile, TechnoTile, NoTile, UndefinedTile, EmptyTile, EmptyTile, EmptyTile,
            EmptyTile, EmptyTile, EmptyTile, NoTile, NoTile, UndefinedTile, NoTile, NoTile, NoTile, NoTile, NoTile, UndefinedTile, EmptyTile, EmptyTile, EmptyTile,
            EmptyTile, EmptyTile, EmptyTile, NoTile, NoTile, UndefinedTile, NoTile, NoTile, TechnoTile, TechnoTile, UndefinedTile, UndefinedTile, EmptyTile, EmptyTile, EmptyTile,
            EmptyTile, EmptyTile, EmptyTile, NoTile, NoTile, UndefinedTile, WallTileD, NoTile, NoTile, WallTileD, UndefinedTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile,
            EmptyTile, EmptyTile, EmptyTile, NoTile, NoTile, UndefinedTile, TechnoTile, NoTile, NoTile, TechnoTile, UndefinedTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile,
            EmptyTile, EmptyTile, EmptyTile, NoTile, TechnoTile, UndefinedTile, NoTile, NoTile, NoTile, WallTileD, UndefinedTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile,
            EmptyTile, EmptyTile, EmptyTile, NoTile, NoTile, UndefinedTile, TechnoTile, NoTile, NoTile, TechnoTile, UndefinedTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile,
            EmptyTile, EmptyTile, EmptyTile, NoTile, NoTile, UndefinedTile, TechnoTile, NoTile, NoTile, TechnoTile, UndefinedTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile,
            EmptyTile, EmptyTile, NoTile, NoTile, NoTile, UndefinedTile, WallTileD, NoTile, NoTile, NoTile, UndefinedTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile,
            EmptyTile, EmptyTile, NoTile, TechnoTile, TechnoTile, UndefinedTile, TechnoTile, TechnoTile, TechnoTile, NoTile, UndefinedTile, TechnoTile, TechnoTile, NoTile, EmptyTile,
            EmptyTile, NoTile, NoTile, NoTile, DrillTileB, NoTile, NoTile, WallTileD, NoTile, NoTile, NoTile, NoTile, DrillTileB, NoTile, NoTile,
            StartTile, NoTile, NoTile, NoTile, DrillTileA, NoTile, TechnoTile, TechnoTile, TechnoTile, TechnoTile, NoTile, NoTile, DrillTileA, NoTile, NoTile,
            EmptyTile, UndefinedTile, UndefinedTile, DungeonTile, TechnoTile, TechnoTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, TechnoTile, TechnoTile, TechnoTile, DungeonTile, EmptyTile,
            EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile
        },
        new TileKind[]
        {
            EmptyTile, EmptyTile, EmptyTile, EmptyTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile,
            EmptyTile, EmptyTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile,
            EmptyTile, NoTile, NoTile, NoTile, NoTile, UndefinedTile, UndefinedTile, TechnoTile, TechnoTile, TechnoTile, UndefinedTile, UndefinedTile, EmptyTile, EmptyTile, EmptyTile,
            EmptyTile, NoTile, DungeonTile, TechnoTile, TechnoTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, EmptyTile, EmptyTile,
            NoTile, StartTile, NoTile, NoTile, WallTileD, NoTile, NoTile, NoTile, NoTile, WallTileD, NoTile, UndefinedTile, UndefinedTile, EmptyTile, EmptyTile,
            NoTile, NoTile, DungeonTile, TechnoTile, TechnoTile, TechnoTile, NoTile, NoTile, TechnoTile, TechnoTile, NoTile, UndefinedTile, UndefinedTile, EmptyTile, EmptyTile,
            NoTile, NoTile, UndefinedTile, UndefinedTile, UndefinedTile, TechnoTile, NoTile, WallTileD, NoTile, NoTile, NoTile, UndefinedTile, UndefinedTile, EmptyTile, EmptyTile,
            NoTile, NoTile, EmptyTile, UndefinedTile, UndefinedTile, UndefinedTile, TechnoTile, TechnoTile, TechnoTile, TechnoTile, NoTile, NoTile, UndefinedTile, EmptyTile, EmptyTile,
            NoTile, UndefinedTile, UndefinedTile, UndefinedTile, NoTile, NoTile, NoTile, WallTileB, NoTile, TechnoTile, TechnoTile, NoTile, UndefinedTile, EmptyTile, EmptyTile,
            EmptyTile, UndefinedTile, NoTile, NoTile, NoTile, NoTile, WallTileB, NoTile, NoTile, NoTile, PipeTileB, NoTile, UndefinedTile, EmptyTile, EmptyTile,
            EmptyTile, UndefinedTile, NoTile, TechnoTile, TechnoTile, TechnoTile, TechnoTile, TechnoTile, TechnoTile, TechnoTile, TechnoTile, TechnoTile, UndefinedTile, EmptyTile, EmptyTile,
            EmptyTile, UndefinedTile, NoTile, NoTile, NoTile, LadderTileE, LadderTileE, NoTile, NoTile, NoTile, TechnoTile, UndefinedTile, UndefinedTile, EmptyTile, EmptyTile,
            EmptyTile, UndefinedTile, TechnoTile, TechnoTile, NoTile, NoTile, NoTile, NoTile, NoTile, TechnoTile, TechnoTile, UndefinedTile, EmptyTile, EmptyTile, EmptyTile,
            EmptyTile, UndefinedTile, UndefinedTile, UndefinedTile, NoTile, TechnoTile, TechnoTile, NoTile, NoTile, NoTile, TechnoTile, UndefinedTile, UndefinedTile, UndefinedTile, EmptyTile,
            EmptyTile, UndefinedTile, UndefinedTile, UndefinedTile, NoTile, NoTile, NoTile, NoTile, TechnoTile, TechnoTile, TechnoTile, UndefinedTile, UndefinedTile, UndefinedTile, EmptyTile,
            EmptyTile, EmptyTile, UndefinedTile, UndefinedTile, TechnoTile, TechnoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, UndefinedTile, EmptyTile,
            EmptyTile, EmptyTile, UndefinedTile, UndefinedTile, NoTile, NoTile, NoTile, NoTile, NoTile, PipeTileB, NoTile, LadderTileC, NoTile, UndefinedTile, EmptyTile,
            EmptyTile, EmptyTile, UndefinedTile, UndefinedTile, TechnoTile, TechnoTile, TechnoTile, TechnoTile, TechnoTile, TechnoTile, TechnoTile, TechnoTile, TechnoTile, UndefinedTile, EmptyTile,
            EmptyTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, EmptyTile,
            EmptyTile, EmptyTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, EmptyTile, EmptyTile,
            EmptyTile, EmptyTile, EmptyTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile,
            EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, UndefinedTile, UndefinedTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile
        }
    };

    /// <summary>
    /// Footprint of 15 columns by 22 rows at the origin, the same size as each layout.
    /// </summary>
    public RandomTileGenerator()
        : base(new Rectangle(0, 0, 15, 22), false)
    {
    }

    public override bool TryPlace(Point position)
    {
        // The seed is X + Y*10, so (3,2) gives 23. Positions can share a seed, such as (10,0) and
        // (0,1), which both give 10 and so get the same layout. A fresh generator per call makes
        // the choice depend only on the seed, not on earlier calls.
        Random random = new Random(position.X + position.Y * 10);
        // Next excludes its upper bound, so the index is 0 or 1.
        TileKind[] layout = m_layouts[random.Next(0, m_layouts.Length)];

        // Runs on the chosen layout before the base fit check, so whatever it derives from that
        // layout is already in place when base.TryPlace runs.
        FindAnchor(layout);
        if (base.TryPlace(position))
        {
            // Uses the base footprint's size, 15 by 22, with the flat layout array.
            ApplyTiles(position, footprint.Width, footprint.Height, layout);
            return true;
        }
        return false;
    }
}
