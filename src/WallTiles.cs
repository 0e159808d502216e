/*
 * Two room placers that stamp a fixed tile layout into the level. WallTiles always uses one 14 by
 * 12 layout, while RandomWallTiles picks one of two 15 by 6 layouts with a generator seeded by the
 * sector position. Each TryPlace hands its layout to FindAnchor first, then lets the base
 * placement check decide. Only when that check succeeds does it write the layout with ApplyTiles,
 * so the array given to FindAnchor and the one applied are always the same.
 */
using System;
using Microsoft.Xna.Framework;

internal sealed class WallTiles : RoomPlacer
{
    /// <summary>
    /// The layout holds one entry per cell of the 14 by 12 rectangle given to the base, 168 entries
    /// in all. Its length must stay in step with that rectangle whenever tiles are added or
    /// removed.
    /// </summary>
    private TileKind[] mapWood =
    {
           RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile,RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile ,RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, 
           RoomPlacer.DungeonTile, RoomPlacer.DungeonTile, RoomPlacer.DungeonTile, RoomPlacer.DungeonTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.DungeonTile, RoomPlacer.DungeonTile, RoomPlacer.DungeonTile, RoomPlacer.DungeonTile,RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.DungeonTile, RoomPlacer.NoTile,
           RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.DungeonTile, RoomPlacer.EmptyTile,RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.DungeonTile, RoomPlacer.NoTile, RoomPlacer.DungeonTile,
           RoomPlacer.DungeonTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.DungeonTile, RoomPlacer.DungeonTile, RoomPlacer.NoTile, RoomPlacer.DungeonTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile,RoomPlacer.EmptyTile, RoomPlacer.DungeonTile, RoomPlacer.NoTile, RoomPlacer.DungeonTile, RoomPlacer.NoTile, RoomPlacer.NoTile,
           RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.DungeonTile, RoomPlacer.NoTile, RoomPlacer.DungeonTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile,RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.ArrowTileD, RoomPlacer.NoTile, RoomPlacer.NoTile,
           RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.StartTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile,RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.LadderTileA, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile,
           RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.EmptyTile, RoomPlacer.UndefinedTile, RoomPlacer.UndefinedTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile,RoomPlacer.TechnoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.UndefinedTile, RoomPlacer.UndefinedTile, RoomPlacer.EmptyTile,
           RoomPlacer.EmptyTile,
        
           RoomPlacer.UndefinedTile, RoomPlacer.UndefinedTile, RoomPlacer.UndefinedTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.DungeonTile, RoomPlacer.DungeonTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.UndefinedTile,
           RoomPlacer.UndefinedTile, RoomPlacer.UndefinedTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.UndefinedTile, RoomPlacer.UndefinedTile, RoomPlacer.UndefinedTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.DungeonTile,
           RoomPlacer.DungeonTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.UndefinedTile, RoomPlacer.UndefinedTile, RoomPlacer.UndefinedTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.UndefinedTile, RoomPlacer.UndefinedTile,
           RoomPlacer.UndefinedTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile,
           RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.UndefinedTile, RoomPlacer.UndefinedTile, RoomPlacer.NoTile,
           RoomPlacer.NoTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile
    }; 

    /// <summary>
    /// This rectangle is the only place the layout's size is stated, so mapWood must keep width ×
    /// height entries to match it.
    /// </summary>
    public WallTiles()
        : base(new Rectangle(0, 0, 14, 12), false)
    {
    }

    public override bool TryPlace(Point sectorPosIndex)
    {
        // FindAnchor runs on the layout before the base check, so whatever it derives from the map
        // is in place when base.TryPlace runs.
        this.FindAnchor(mapWood);

        // The base check alone decides whether the layout may go at sectorPosIndex, and its answer
        // becomes this method's result.
        if(base.TryPlace(sectorPosIndex))
        {
            // Tiles are written only after the base accepts the position. The footprint's width
            // and height are used to lay out the flat array.
            this.ApplyTiles(sectorPosIndex, this.footprint.Width, this.footprint.Height, mapWood); 
            return true;
        }

        return false;
    }
}

public sealed class RandomWallTiles : RoomPlacer
{
    /// <summary>
    /// This first candidate layout has 90 entries, one per cell of the 15 by 6 rectangle given to
    /// the base.
    /// </summary>
    private TileKind[] mapWood1 =
    {
            RoomPlacer.DungeonTile, RoomPlacer.UndefinedTile, RoomPlacer.UndefinedTile, RoomPlacer.UndefinedTile, RoomPlacer.DungeonTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, 
            RoomPlacer.EmptyTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.UndefinedTile, RoomPlacer.UndefinedTile, RoomPlacer.NoTile, RoomPlacer.UndefinedTile, RoomPlacer.UndefinedTile,
            RoomPlacer.UndefinedTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile,
            RoomPlacer.UndefinedTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.UndefinedTile, RoomPlacer.UndefinedTile, RoomPlacer.UndefinedTile, RoomPlacer.UndefinedTile, RoomPlacer.UndefinedTile, RoomPlacer.UndefinedTile,
            RoomPlacer.UndefinedTile, RoomPlacer.UndefinedTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.UndefinedTile, RoomPlacer.NoTile, RoomPlacer.LadderTileA, RoomPlacer.NoTile,
            RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile,
            RoomPlacer.NoTile, RoomPlacer.DungeonTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.DungeonTile, RoomPlacer.UndefinedTile, RoomPlacer.UndefinedTile, RoomPlacer.UndefinedTile, RoomPlacer.UndefinedTile,
            RoomPlacer.UndefinedTile, RoomPlacer.UndefinedTile, RoomPlacer.DungeonTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.StartTile, RoomPlacer.UndefinedTile, RoomPlacer.UndefinedTile, RoomPlacer.UndefinedTile, RoomPlacer.UndefinedTile,
            RoomPlacer.UndefinedTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.UndefinedTile, RoomPlacer.UndefinedTile, RoomPlacer.UndefinedTile, RoomPlacer.UndefinedTile, RoomPlacer.NoTile, RoomPlacer.EmptyTile,
            RoomPlacer.EmptyTile,
           
    };

    /// <summary>
    /// The second candidate layout also has 90 entries. Both arrays must keep that length, because
    /// either one can be applied with the same footprint.
    /// </summary>
    private TileKind[] mapWood2 =
    {
            RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, 
            RoomPlacer.DungeonTile, RoomPlacer.UndefinedTile, RoomPlacer.UndefinedTile, RoomPlacer.UndefinedTile, RoomPlacer.DungeonTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile,
            RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.UndefinedTile, RoomPlacer.UndefinedTile, RoomPlacer.UndefinedTile, RoomPlacer.NoTile, RoomPlacer.UndefinedTile, RoomPlacer.UndefinedTile,
            RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.UndefinedTile, RoomPlacer.UndefinedTile, RoomPlacer.UndefinedTile, RoomPlacer.UndefinedTile, RoomPlacer.UndefinedTile, RoomPlacer.UndefinedTile, RoomPlacer.UndefinedTile,
            RoomPlacer.UndefinedTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.UndefinedTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile,
            RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.LadderTileA, RoomPlacer.NoTile, RoomPlacer.UndefinedTile,
            RoomPlacer.StartTile, RoomPlacer.NoTile, RoomPlacer.DungeonTile, RoomPlacer.UndefinedTile, RoomPlacer.UndefinedTile, RoomPlacer.UndefinedTile, RoomPlacer.UndefinedTile, RoomPlacer.UndefinedTile, RoomPlacer.UndefinedTile, RoomPlacer.UndefinedTile,
            RoomPlacer.DungeonTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.TechnoTile, RoomPlacer.DungeonTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.UndefinedTile, RoomPlacer.UndefinedTile, RoomPlacer.UndefinedTile,
            RoomPlacer.UndefinedTile, RoomPlacer.UndefinedTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.EmptyTile, RoomPlacer.UndefinedTile, RoomPlacer.UndefinedTile, RoomPlacer.UndefinedTile, RoomPlacer.UndefinedTile, RoomPlacer.UndefinedTile,
    };

    /// <summary>
    /// Both candidate layouts share this 15 by 6 size, so a change here means resizing both arrays.
    /// </summary>
    public RandomWallTiles()
        : base(new Rectangle(0, 0, 15, 6), false)
    {
    }

    public override bool TryPlace(Point sectorPosIndex)
    {
        // Seeding from the position makes the choice repeatable for a given sector. The seed is X
        // + Y × 10, so (3, 2) gives 23. Different positions can share a seed: (10, 0) and (0, 1)
        // both give 10, and then pick the same layout.
        Random r = new Random(sectorPosIndex.X + sectorPosIndex.Y * 10);

        TileKind[] temp;

        // Next(0, 2) returns 0 or 1 because the upper bound is exclusive. 0 selects mapWood1 and 1
        // selects mapWood2.
        if (r.Next(0, 2) == 0)
            temp = mapWood1;
        else
            temp = mapWood2;

        // The chosen layout is given to FindAnchor, not a fixed one, so the anchor follows
        // whichever map was picked.
        this.FindAnchor(temp);

        if (base.TryPlace(sectorPosIndex))
        {
            // The array applied is the same one passed to FindAnchor, so the written tiles come
            // from the map the anchor was found in.
            this.ApplyTiles(sectorPosIndex, this.footprint.Width, this.footprint.Height, temp);
            return true;
        }

        // No tiles are written when the base check fails.
        return false;
    }
}
