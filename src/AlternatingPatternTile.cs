/*
 * Picks one of two fixed 5-by-9 tile layouts and stamps it into the level when the base placer
 * accepts the spot. The choice is seeded from the player's start point, so the same start always
 * yields the same layout. The chosen map is handed to FindAnchor before base.TryPlace is asked,
 * and ApplyTiles runs only after that succeeds.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;

public sealed class AlternatingPatternTile : RoomPlacer
{
    /// <summary>
    /// Row-major, five entries per row and nine rows, matching the 5-by-9 footprint given to the
    /// base constructor.
    /// </summary>
    TileKind[] mapV = new TileKind[]
                   {
                         EmptyTile, NoTile, StartTile, NoTile, EmptyTile,
                         NoTile, NoTile, NoTile, NoTile, EmptyTile,
                         UndefinedTile, NoTile, NoTile, UndefinedTile, EmptyTile,
                         UndefinedTile, PipeTileC, PipeTileD, UndefinedTile, EmptyTile,
                         UndefinedTile, ElectricTile, PipeTileD, UndefinedTile, EmptyTile,
                         UndefinedTile, PipeTileC, NoTile, UndefinedTile, EmptyTile,
                         UndefinedTile, PipeTileC, UndefinedTile, UndefinedTile, EmptyTile,
                         UndefinedTile, PipeTileC, PipeTileD, UndefinedTile, EmptyTile,
                         UndefinedTile, ElectricTile, NoTile, UndefinedTile, EmptyTile
                   };

    /// <summary>
    /// Second candidate with the same 5-by-9 row-major shape; both arrays hold 45 entries.
    /// </summary>
    TileKind[] mapV2 = new TileKind[]
                   {
                         EmptyTile, NoTile, StartTile, NoTile, EmptyTile,
                         NoTile, NoTile, NoTile, NoTile, NoTile,
                         UndefinedTile, NoTile, NoTile, NoTile, UndefinedTile,
                         UndefinedTile, NoTile, NoTile, NoTile, UndefinedTile,
                         UndefinedTile, FloorTile, NoTile, FloorTile, UndefinedTile,
                         UndefinedTile, NoTile, TechnoTile, NoTile, UndefinedTile,
                         UndefinedTile, FloorTile, NoTile, FloorTile, UndefinedTile,
                         UndefinedTile, NoTile, NoTile, NoTile, UndefinedTile,
                         UndefinedTile, NoTile, NoTile, NoTile, UndefinedTile
                   };


    public AlternatingPatternTile()
        : base(new Rectangle(0, 0, 5, 9), false)
    {
    }


    public override bool TryPlace(Point playersStart)
    {


        // Seed is X + 10·Y, e.g. start (3, 2) gives 23; distinct starts can share a seed, such as
        // (10, 0) and (0, 1), and then get the same layout.
        Random r = new Random(playersStart.X + playersStart.Y * 10);

        // Next(0, 2) yields 0 or 1, so each layout has an even chance across seeds.
        TileKind[] map = r.Next(0, 2) == 0 ? mapV : mapV2;

        FindAnchor(map);

        if (base.TryPlace(playersStart))
        {
            // Width and height come from the footprint rather than the array, so the array length
            // must equal their product.
            ApplyTiles(playersStart, footprint.Width, footprint.Height, map);
            return true;
        }


        // On refusal this method writes no tiles.
        return false;
    }

}
