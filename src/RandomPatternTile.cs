/*
 * Stamps a fixed 18-by-18 tile layout into the level around the player's start when the base
 * placer accepts the spot. The layout is picked from mapV by a generator seeded from the start
 * point, so a given start always maps to the same entry; with one layout present the pick is index
 * 0. FindAnchor is given the chosen map before base.TryPlace is asked, and tiles are applied only
 * when that succeeds.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;

public sealed class RandomPatternTile : RoomPlacer
{
    /// <summary>
    /// Each inner array is one candidate layout, row-major with 18 entries per row and 18 rows (324
    /// entries). Adding another inner array adds a choice, since the pick uses mapV.Length.
    /// </summary>
    TileKind[][] mapV = new TileKind[][]
                   {
                       new TileKind[]
                       {
                         EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, NoTile, StartTile, NoTile, NoTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile,
                         EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile,
                         EmptyTile, EmptyTile, EmptyTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, EmptyTile, EmptyTile, EmptyTile,
                         EmptyTile, EmptyTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, EmptyTile, EmptyTile,
                         EmptyTile, EmptyTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, EmptyTile, EmptyTile,
                         EmptyTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, EmptyTile,
                         EmptyTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, EmptyTile,
                         NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile,
                         NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile,
                         NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile,
                         NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile,
                         EmptyTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, EmptyTile,
                         EmptyTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, EmptyTile,
                         EmptyTile, UndefinedTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, UndefinedTile, EmptyTile,
                         EmptyTile, UndefinedTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, UndefinedTile, EmptyTile,
                         UndefinedTile, UndefinedTile, UndefinedTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, UndefinedTile, UndefinedTile, UndefinedTile,
                         UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile,
                         EmptyTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, NoTile, NoTile, NoTile, NoTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, EmptyTile
                       }
                   };


    /// <summary>
    /// Footprint is 18 by 18, so every layout in mapV needs 324 entries.
    /// </summary>
    public RandomPatternTile()
        : base(new Rectangle(0, 0, 18, 18), false)
    {
    }


    public override bool TryPlace(Point playersStart)
    {


        // Seed is X + 10·Y: start (4, 7) gives 74. Starts such as (10, 0) and (0, 1) share a seed
        // and so get the same pick.
        Random r = new Random(playersStart.X + playersStart.Y * 10);

        // Next(0, Length) returns 0 to Length-1. If mapV were empty, Next(0, 0) returns 0 and the
        // index would throw.
        TileKind[] map = mapV[r.Next(0, mapV.Length)];

        // Must run before base.TryPlace so the placer works from the chosen map.
        FindAnchor(map);

        if (base.TryPlace(playersStart))
        {
            // Width and height come from the footprint rather than the array, so they must match
            // the layout's shape.
            ApplyTiles(playersStart, footprint.Width, footprint.Height, map);
            return true;
        }


        // A refused placement writes no tiles here.
        return false;
    }

}
