/*
 * CollisionActor passes its textures, clusters and collider unchanged to its base. ColumnLayout
 * places a 5-wide column whose height is picked from the position. Once the base placement
 * succeeds, it stamps a fixed 5 by 4 tile pattern down the column in 4-row blocks.
 */
using System;
using Base;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using PlatformBase;

public sealed class CollisionActor : SimpleCollisionActor
{
    public CollisionActor(ContentManager content,
                        string texturePath0,
                        string texturePath1,
        ClusterSet clusters,
        Collider collider)
        : base(content,
                texturePath0,
                texturePath1,
                clusters,
                collider)
    {
    }
}

internal sealed class ColumnLayout : RoomPlacer
{
    /// <summary>
    /// Row-major, 4 rows of 5, matching the 5 by 4 rectangle and the FindStartAnchor(5, 4, ...)
    /// call.
    /// </summary>
    TileKind[] m_tiles = new TileKind[]
    {
        RoomPlacer.UndefinedTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile,
        RoomPlacer.UndefinedTile, RoomPlacer.TechnoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.UndefinedTile,
        RoomPlacer.StartTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.UndefinedTile,
        RoomPlacer.UndefinedTile, RoomPlacer.NoTile, RoomPlacer.NoTile, RoomPlacer.TechnoTile, RoomPlacer.UndefinedTile
    };

    public ColumnLayout()
        : base(new Rectangle(0, 0, 5, 4), false)
    {
    }

    public override bool TryPlace(Point pos)
    {
        int entityHeight = 4;
        // Seeded from the parsed seed plus X + Y, so a position always gets the same height.
        // Positions with equal sums, such as (2, 3) and (3, 2), share it.
        System.Random rand = new System.Random( GameTuning.ParseSeed( ) + pos.X + pos.Y );
        // Next's upper bound is exclusive, giving heights of 10 to 29. Rows past the last whole
        // block get no tiles, so a height of 29 gives blocks at 0 to 24, covering 28 rows. The new
        // height stays set even when placement fails.
        footprint.Height = rand.Next( 10, 30 );

        FindStartAnchor(5, 4, m_tiles);

        if (base.TryPlace(pos))
        {
            // Applies whole 4-row blocks while j <= Height - 4; for Height 10 that is j = 0 and 4,
            // covering 8 rows.
            for (int j = 0; j <= footprint.Height - entityHeight; j += entityHeight)
            {
                ApplyTiles(new Point(pos.X, pos.Y + j), footprint.Width, entityHeight, m_tiles);
            }
            return true;
        }
        else
        {
            return false;
        }
    }
}
