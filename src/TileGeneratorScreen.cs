/*
 * Fills a 9-by-12 room with one of four fixed tile templates, chosen from the map cell's
 * coordinates. TryPlace picks a template, hands it to FindAnchor, asks the base RoomPlacer whether
 * the room fits, and writes tiles with ApplyTiles only when that check succeeds. The pick is
 * seeded from the cell, so the same cell always gets the same template.
 */
using System;
using Base;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

public sealed class TileGeneratorScreen : RoomPlacer
{
    /// <summary>
    /// Four templates of 108 entries, each stored row by row as 12 rows of 9, matching the 9x12
    /// rectangle given to the base. Each template puts StartTile in row 0, column 4. A template
    /// with a different length would no longer match the footprint that ApplyTiles is given.
    /// </summary>
    TileKind[][] _lookUps =  // random pick
    {
        new TileKind[] // 0
        { 
            EmptyTile,NoTile,NoTile,NoTile,StartTile,NoTile,NoTile,NoTile,EmptyTile,//0
            EmptyTile,NoTile,RuinsTile,RuinsTile,NoTile,RuinsTile,RuinsTile,NoTile,EmptyTile,//1
            NoTile,NoTile,RuinsTile,NoTile,UpgradeTile,NoTile,RuinsTile,NoTile,NoTile,//2
            NoTile,NoTile,RuinsTile,RuinsTile,NoTile,RuinsTile,RuinsTile,NoTile,NoTile,//3
            NoTile,NoTile,NoTile,RuinsTile,RuinsTile,RuinsTile,NoTile,NoTile,NoTile,//4
            EmptyTile,NoTile,NoTile,NoTile,TechnoTile,NoTile,NoTile,NoTile,EmptyTile,//5
            EmptyTile,NoTile,NoTile,EarthTile,EarthTile,EarthTile,NoTile,NoTile,EmptyTile,//6
            EmptyTile,EmptyTile,EarthTile,EarthTile,EarthTile,EarthTile,EarthTile,EmptyTile,EmptyTile,//7
            EmptyTile,EmptyTile,UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,EmptyTile,EmptyTile,//8
            EmptyTile,EmptyTile,EmptyTile,UndefinedTile,UndefinedTile,EmptyTile,UndefinedTile,EmptyTile,EmptyTile,//9
            EmptyTile,EmptyTile,EmptyTile,EmptyTile,UndefinedTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,//10
            EmptyTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile//11
        },
        new TileKind[] // 1
        { 
            EmptyTile,NoTile,NoTile,WallTileD,StartTile,WallTileD,NoTile,NoTile,EmptyTile,//0
            EmptyTile,NoTile,RuinsTile,RuinsTile,NoTile,RuinsTile,RuinsTile,NoTile,EmptyTile,//1
            NoTile,NoTile,RuinsTile,NoTile,NoTile,NoTile,RuinsTile,NoTile,NoTile,//2
            NoTile,NoTile,RuinsTile,NoTile,LadderTileA,NoTile,RuinsTile,NoTile,NoTile,//3
            NoTile,NoTile,RuinsTile,RuinsTile,RuinsTile,RuinsTile,RuinsTile,NoTile,NoTile,//4
            EmptyTile,NoTile,NoTile,NoTile,TechnoTile,NoTile,NoTile,NoTile,EmptyTile,//5
            EmptyTile,NoTile,NoTile,EarthTile,EarthTile,EarthTile,NoTile,NoTile,EmptyTile,//6
            EmptyTile,EmptyTile,EarthTile,EarthTile,EarthTile,EarthTile,EarthTile,EmptyTile,EmptyTile,//7
            EmptyTile,EmptyTile,UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,EmptyTile,EmptyTile,//8
            EmptyTile,EmptyTile,EmptyTile,UndefinedTile,UndefinedTile,EmptyTile,UndefinedTile,EmptyTile,EmptyTile,//9
            EmptyTile,EmptyTile,EmptyTile,EmptyTile,UndefinedTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,//10
            EmptyTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile//11
        },
        new TileKind[] // 2
        { 
            EmptyTile,NoTile,WallTileD,NoTile,StartTile,NoTile,WallTileD,NoTile,EmptyTile,//0
            NoTile,RuinsTile,RuinsTile,RuinsTile,LadderTileA,RuinsTile,RuinsTile,RuinsTile,NoTile,//1
            NoTile,NoTile,WallTileD,RuinsTile,TechnoTile,RuinsTile,WallTileD,NoTile,NoTile,//2
            NoTile,NoTile,RuinsTile,RuinsTile,RuinsTile,RuinsTile,RuinsTile,NoTile,NoTile,//3
            NoTile,NoTile,NoTile,WallTileD,RuinsTile,WallTileD,NoTile,NoTile,NoTile,//4
            NoTile,NoTile,NoTile,RuinsTile,RuinsTile,RuinsTile,NoTile,NoTile,NoTile,//5
            EmptyTile,NoTile,NoTile,NoTile,TechnoTile,NoTile,NoTile,NoTile,EmptyTile,//6
            EmptyTile,NoTile,EarthTile,EarthTile,EarthTile,EarthTile,EarthTile,NoTile,EmptyTile,//7
            EmptyTile,UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,EmptyTile,//8
            EmptyTile,EmptyTile,EmptyTile,UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,EmptyTile,EmptyTile,//9
            EmptyTile,EmptyTile,EmptyTile,EmptyTile,UndefinedTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,//10
            EmptyTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile//11
        },
        new TileKind[] // 3
        { 
            EmptyTile,EmptyTile,NoTile,NoTile,StartTile,NoTile,NoTile,EmptyTile,EmptyTile,//0
            UndefinedTile,UndefinedTile,UndefinedTile,DungeonTile,NoTile,DungeonTile,UndefinedTile,UndefinedTile,UndefinedTile,//1
            UndefinedTile,NoTile,UpgradeTile,UndefinedTile,NoTile,UndefinedTile,UpgradeTile,NoTile,UndefinedTile,//2
            UndefinedTile,NoTile,UndefinedTile,UndefinedTile,NoTile,UndefinedTile,UndefinedTile,NoTile,UndefinedTile,//3
            UndefinedTile,NoTile,PipeTileB,PipeTileB,PipeTileB,PipeTileB,PipeTileB,NoTile,UndefinedTile,//4
            UndefinedTile,NoTile,UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,NoTile,UndefinedTile,//5
            UndefinedTile,NoTile,UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,NoTile,UndefinedTile,//6
            UndefinedTile,NoTile,WallTileD,NoTile,NoTile,NoTile,WallTileD,NoTile,UndefinedTile,//7
            UndefinedTile,NoTile,UndefinedTile,UndefinedTile,NoTile,UndefinedTile,UndefinedTile,NoTile,UndefinedTile,//8
            UndefinedTile,NoTile,UpgradeTile,UndefinedTile,NoTile,UndefinedTile,UpgradeTile,NoTile,UndefinedTile,//9
            UndefinedTile,UndefinedTile,UndefinedTile,DungeonTile,NoTile,DungeonTile,UndefinedTile,UndefinedTile,UndefinedTile,//10
            EmptyTile,EmptyTile,EmptyTile,NoTile,NoTile,NoTile,EmptyTile,EmptyTile,EmptyTile//11
        },
    };


    /// <summary>
    /// The rectangle gives the room as 9 wide and 12 high, which is the layout every template in
    /// _lookUps follows.
    /// </summary>
    public TileGeneratorScreen() // construction
    : base(new Rectangle(0, 0, 9, 12), false)
    {

    } // construction

    public override bool TryPlace(Point mapCell)
    {
        // pick a boxSet on a deterministic basis
        Random r = new Random(mapCell.X + mapCell.Y * 10);
        // The seed is X + 10*Y, e.g. cell (3,2) gives 23. Cells with equal seeds, such as (10,0)
        // and (0,1), get the same template. Next(0, Length) yields 0 to 3.
        TileKind[] boxSet = _lookUps[r.Next(0, _lookUps.Length)];

        // FindAnchor receives the chosen template before the base placement check runs.
        FindAnchor(boxSet);

        bool ok = base.TryPlace(mapCell);
        if (ok)
        {
            // Runs only after the base accepts the cell; on failure nothing is written and false
            // is returned. The width and height come from footprint rather than constants, so they
            // must agree with the template's 9x12 layout.
            ApplyTiles(mapCell, footprint.Width, footprint.Height, boxSet);
            return true;
        }
        return false;
    } // TryPlace
}
