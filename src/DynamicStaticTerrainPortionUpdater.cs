/*
 * Stamps two fixed tile patterns onto the level board through RoomPlacer. FloorPatchGenerator
 * centres a 21 by 25 pattern on a point, hands the top-left corner to the base placer, writes the
 * pattern with ApplyTiles and then clears board slots under many of its cells with PaintTiles.
 * RandomSegmentGenerator assembles an 11 by 13 pattern from a fixed top band, one of three middle
 * bands picked by a generator seeded from the centre, and a fixed bottom band, then places it
 * without a clearing pass. Both patterns are flat arrays whose length must equal footprint width
 * times height.
 */
using System;
using PlatformBase;
using Microsoft.Xna.Framework;

/// <summary>
/// Places a fixed 21-wide, 25-tall pattern centred on a point, then clears the board slot and
/// minimum value under most of its cells.
/// </summary>
internal sealed class FloorPatchGenerator : RoomPlacer
{
    /// <summary>
    /// Row-major pattern of 25 rows of 21 entries, read as index y * 21 + x; its length must stay
    /// 525 to match the footprint given to the base constructor. The bottom row holds only
    /// EmptyTile, which the row-below lookup in PaintTiles depends on.
    /// </summary>
    TileKind[] Walls = new TileKind[]
    {
        EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile,
        EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile,
        EmptyTile, EmptyTile, EmptyTile, EmptyTile, SolidTileA, SolidTileA, SolidTileA, SolidTileA, SolidTileA, SolidTileA, SolidTileA, SolidTileA, SolidTileA, SolidTileA, SolidTileA, SolidTileA, SolidTileA, EmptyTile, EmptyTile, EmptyTile, EmptyTile,
        EmptyTile, EmptyTile, EmptyTile, SolidTileA, SolidTileA, SolidTileA, SolidTileA, SolidTileA, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, SolidTileA, SolidTileA, SolidTileA, SolidTileA, SolidTileA, EmptyTile, EmptyTile, EmptyTile,
        EmptyTile, NoTile, NoTile, SolidTileA, SolidTileA, SolidTileA, SolidTileA, UndefinedTile, UndefinedTile, SolidTileB, SolidTileB, SolidTileB, UndefinedTile, UndefinedTile, SolidTileA, SolidTileA, SolidTileA, SolidTileA, SolidTileA, UpgradeTile, EmptyTile,
        EmptyTile, NoTile, NoTile, SolidTileA, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, SolidTileB, SolidTileB, SolidTileB, SolidTileB, SolidTileB, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, SolidTileA, SolidTileA, SolidTileA, EmptyTile,
        EmptyTile, NoTile, NoTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, SolidTileB, SolidTileB, SolidTileB, SolidTileB, SolidTileB, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, SolidTileA, SolidTileA, EmptyTile,
        NoTile, NoTile, EarthTile, UndefinedTile, UndefinedTile, SolidTileB, SolidTileB, UndefinedTile, TechnoTile, SolidTileB, SolidTileB, VoidTileB, TechnoTile, UndefinedTile, SolidTileB, SolidTileB, UndefinedTile, UndefinedTile, UndefinedTile, SolidTileA, SolidTileA,
        NoTile, NoTile, EarthTile, UndefinedTile, UndefinedTile, SolidTileB, SolidTileB, SolidTileB, SolidTileB, SolidTileB, SolidTileB, VoidTileB, SolidTileB, SolidTileB, SolidTileB, SolidTileB, UndefinedTile, UndefinedTile, UndefinedTile, SolidTileA, SolidTileA,
        NoTile, NoTile, EarthTile, UndefinedTile, SolidTileB, SolidTileB, SolidTileB, SolidTileB, TechnoTile, UndefinedTile, UndefinedTile, UndefinedTile, TechnoTile, SolidTileB, SolidTileB, SolidTileB, SolidTileB, UndefinedTile, UndefinedTile, UndefinedTile, SolidTileA,
        NoTile, NoTile, EarthTile, UndefinedTile, SolidTileB, SolidTileB, SolidTileB, SolidTileB, VoidTileD, SolidTileB, SolidTileB, VoidTileD, SolidTileB, SolidTileB, SolidTileB, SolidTileB, SolidTileB, UndefinedTile, UndefinedTile, SolidTileA, SolidTileA,
        NoTile, NoTile, NoTile, UndefinedTile, SolidTileB, SolidTileB, SolidTileB, SolidTileB, VoidTileD, SolidTileB, SolidTileB, VoidTileD, SolidTileB, SolidTileB, SolidTileB, SolidTileB, SolidTileB, UndefinedTile, SolidTileA, SolidTileA, SolidTileA,
        NoTile, EarthTile, EarthTile, UndefinedTile, SolidTileB, BridgeTileC, SolidTileB, SolidTileB, VoidTileD, SolidTileB, ArrowTileC, VoidTileD, SolidTileB, SolidTileB, SolidTileB, ArrowTileB, SolidTileB, UndefinedTile, UndefinedTile, UndefinedTile, SolidTileA,
        NoTile, TechnoTile, TechnoTile, TechnoTile, TechnoTile, TechnoTile, VoidTileE, VoidTileE, TechnoTile, TechnoTile, TechnoTile, TechnoTile, VoidTileC, VoidTileC, VoidTileC, TechnoTile, TechnoTile, UndefinedTile, UndefinedTile, SolidTileA, SolidTileA,
        NoTile, NoTile, NoTile, SolidTileB, SolidTileB, SolidTileB, SolidTileB, SolidTileB, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, SolidTileB, ArrowTileD, SolidTileB, SolidTileB, SolidTileB, UndefinedTile, UndefinedTile, SolidTileA, SolidTileA,
        NoTile, NoTile, NoTile, SolidTileB, SolidTileB, SolidTileB, SolidTileB, TechnoTile, UndefinedTile, SolidTileB, SolidTileB, UndefinedTile, SolidTileB, SolidTileB, SolidTileB, SolidTileB, SolidTileB, UndefinedTile, UndefinedTile, SolidTileA, SolidTileA,
        TechnoTile, TechnoTile, TechnoTile, TechnoTile, TechnoTile, TechnoTile, TechnoTile, UndefinedTile, SolidTileB, SolidTileB, SolidTileB, SolidTileB, SolidTileB, TechnoTile, TechnoTile, SolidTileB, SolidTileB, UndefinedTile, UndefinedTile, SolidTileA, SolidTileA,
        NoTile, EarthTile, EarthTile, EarthTile, EarthTile, UndefinedTile, UndefinedTile, UndefinedTile, SolidTileB, TechnoTile, TechnoTile, TechnoTile, SolidTileB, SolidTileB, SolidTileB, SolidTileB, SolidTileB, UndefinedTile, UndefinedTile, SolidTileA, SolidTileA,
        NoTile, NoTile, NoTile, SolidTileA, SolidTileA, SolidTileA, UndefinedTile, UndefinedTile, VoidTileA, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, SolidTileA, SolidTileA,
        EmptyTile, EmptyTile, NoTile, SolidTileA, SolidTileA, SolidTileA, UndefinedTile, UndefinedTile, SolidTileB, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, SolidTileA, SolidTileA, SolidTileA, EmptyTile,
        EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, UndefinedTile, UndefinedTile, SolidTileB, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, SolidTileA, SolidTileA, SolidTileA, SolidTileA, SolidTileA, UpgradeTile, EmptyTile, EmptyTile,
        EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, UndefinedTile, SolidTileB, SolidTileB, BridgeTileB, UndefinedTile, UndefinedTile, SolidTileA, SolidTileA, SolidTileA, SolidTileA, SolidTileA, SolidTileA, EmptyTile, EmptyTile, EmptyTile,
        EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, SolidTileA, SolidTileA, SolidTileA, SolidTileA, SolidTileA, EmptyTile, EmptyTile, EmptyTile, EmptyTile,
        EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, SolidTileA, SolidTileA, SolidTileA, SolidTileA, SolidTileA, SolidTileA, EmptyTile, EmptyTile, EmptyTile, EmptyTile,
        EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile
    };
    /// <summary>
    /// The footprint rectangle fixes Width 21 and Height 25, which TryPlace and PaintTiles use as
    /// the pattern's dimensions.
    /// </summary>
    public FloorPatchGenerator()
        : base(new Rectangle(0, 0, 21, 25), false)
    {
    }
    /// <summary>
    /// Accepts every point unconditionally; the argument is not inspected.
    /// </summary>
    public override bool IsTileAllowed(Point TheCenter)
    {
        return true;
    }
    public override bool TryPlace(Point TheCenter)
    {
        // Converts the centre to the pattern's top-left corner with integer halving: a centre of
        // (100, 50) gives 100 - 10 = 90 and 50 - 12 = 38, and because both sizes are odd the
        // centre lands exactly on pattern cell (10, 12).
        Point TL_WorldPosition = new Point(TheCenter.X - footprint.Width / 2, TheCenter.Y - footprint.Height / 2);
        // The base placer is given the top-left corner, not the centre, and the same corner is
        // used for writing and clearing below.
        if (base.TryPlace(TL_WorldPosition))
        {
            ApplyTiles(TL_WorldPosition, footprint.Width, footprint.Height, Walls);
            // PaintTiles runs after ApplyTiles, so for any cell both touch, the slot and minimum
            // value set here are the last writes.
            PaintTiles(TL_WorldPosition, footprint.Width, footprint.Height, Walls);
            return true;
        }
        return false;
    }
    public void PaintTiles(Point TL_WorldPosition, int Width, int Height, TileKind[] TheWalls)
    {
        // Starting x at 3 leaves the three leftmost pattern columns out of the clearing pass,
        // whatever kinds they hold.
        for (int x = 0 + 3; x < Width; x++)
        {
            for (int y = 0; y < Height; y++)
            {
                // EmptyTile, SolidTileA, UpgradeTile and LadderTileA cells keep their board type,
                // and every other kind is cleared to BlockType.None and made the home zone 0.
                if (TheWalls[y * Width + x] != EmptyTile && TheWalls[y * Width + x] != SolidTileA && TheWalls[y * Width + x] != UpgradeTile && TheWalls[y * Width + x] != LadderTileA)
                {
                    // Skips UndefinedTile cells sitting directly on a SolidTileA cell.
                    // Short-circuit && reads the row below only for UndefinedTile cells; on the
                    // last row that read would fall outside the array, so the pattern's bottom row
                    // must not contain UndefinedTile.
                    if (!(TheWalls[y * Width + x] == UndefinedTile && TheWalls[(y + 1) * Width + x] == SolidTileA))
                    {
                        // Pattern coordinates are offset by the top-left corner: cell (5, 7) with
                        // corner (90, 38) lands on board tile (95, 45).
                        int Xcoord = x + TL_WorldPosition.X;
                        int Ycoord = y + TL_WorldPosition.Y;
                        // The board is indexed column first, [X][Y], while the pattern array is
                        // row-major, so the two index orders differ.
                        GameDataStorage.BinaryState.tiles[Xcoord][Ycoord].SetSlot(BlockType.None);
                        GameDataStorage.BinaryState.tiles[Xcoord][Ycoord].SetMinValue(0);
                    }
                }
            }
        }
    }
}


/// <summary>
/// Builds an 11-wide, 13-tall pattern from three stacked bands and places it with no clearing pass.
/// </summary>
public sealed class RandomSegmentGenerator : RoomPlacer
{
    /// <summary>
    /// Top band: five rows of 11 (55 entries), copied to pattern indices 0 to 54 on every
    /// placement.
    /// </summary>
    TileKind[] CoinOrDoors = new TileKind[]
    {
        NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile,
        EmptyTile, NoTile, DungeonTile, NoTile, NoTile, StartTile, NoTile, NoTile, DungeonTile, NoTile, EmptyTile,
        EmptyTile, EmptyTile, DungeonTile, NoTile, DungeonTile, NoTile, DungeonTile, NoTile, DungeonTile, EmptyTile, EmptyTile,
        EmptyTile, EmptyTile, UndefinedTile, PipeTileC, UndefinedTile, PipeTileC, UndefinedTile, PipeTileC, UndefinedTile, EmptyTile, EmptyTile,
        UndefinedTile, UndefinedTile, UndefinedTile, PipeTileD, UndefinedTile, PipeTileD, UndefinedTile, PipeTileD, UndefinedTile, UndefinedTile, UndefinedTile
    };
    /// <summary>
    /// Bottom band: five rows of 11, copied after the chosen middle band to indices 88 to 142.
    /// </summary>
    TileKind[] EndingWall = new TileKind[]
    {
        EmptyTile, UndefinedTile, UndefinedTile, NoTile, NoTile, NoTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, EmptyTile,
        EmptyTile, UndefinedTile, UndefinedTile, NoTile, UndefinedTile, UndefinedTile, UndefinedTile, NoTile, UndefinedTile, UndefinedTile, EmptyTile,
        EmptyTile, UndefinedTile, UndefinedTile, NoTile, NoTile, NoTile, LadderTileB, NoTile, UndefinedTile, UndefinedTile, EmptyTile,
        EmptyTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, EmptyTile,
        EmptyTile, EmptyTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, EmptyTile, EmptyTile
    };
    /// <summary>
    /// Three middle bands of three rows of 11 (33 entries each); exactly one is copied into indices
    /// 55 to 87. 55 + 33 + 55 = 143 = 11 * 13, so any change to a band's size must keep that sum
    /// equal to the footprint area, or the copy loops run past the array or leave cells at
    /// default(TileKind).
    /// </summary>
    TileKind[][] StartingChunks = new TileKind[][]
    {
        new TileKind[]
        {
            EmptyTile, UndefinedTile, UndefinedTile, NoTile, UndefinedTile, NoTile, UndefinedTile, NoTile, UndefinedTile, UndefinedTile, EmptyTile,
            EmptyTile, UndefinedTile, UndefinedTile, FloorTile, UndefinedTile, NoTile, UndefinedTile, FloorTile, UndefinedTile, UndefinedTile, EmptyTile,
            EmptyTile, UndefinedTile, UndefinedTile, ElectricTile, UndefinedTile, NoTile, UndefinedTile, ElectricTile, UndefinedTile, UndefinedTile, EmptyTile
        },
        new TileKind[]
        {
            EmptyTile, UndefinedTile, UndefinedTile, NoTile, UndefinedTile, FloorTile, UndefinedTile, NoTile, UndefinedTile, UndefinedTile, EmptyTile,
            EmptyTile, UndefinedTile, UndefinedTile, FloorTile, UndefinedTile, ElectricTile, UndefinedTile, NoTile, UndefinedTile, UndefinedTile, EmptyTile,
            EmptyTile, UndefinedTile, UndefinedTile, ElectricTile, UndefinedTile, NoTile, NoTile, NoTile, UndefinedTile, UndefinedTile, EmptyTile
        },
        new TileKind[]
        {
            EmptyTile, UndefinedTile, UndefinedTile, NoTile, UndefinedTile, FloorTile, UndefinedTile, NoTile, UndefinedTile, UndefinedTile, EmptyTile,
            EmptyTile, UndefinedTile, UndefinedTile, NoTile, NoTile, ElectricTile, UndefinedTile, FloorTile, UndefinedTile, UndefinedTile, EmptyTile,
            EmptyTile, UndefinedTile, UndefinedTile, NoTile, UndefinedTile, UndefinedTile, UndefinedTile, ElectricTile, UndefinedTile, UndefinedTile, EmptyTile
        }
    };
    /// <summary>
    /// Footprint of 11 columns by 13 rows, matching the three stacked bands.
    /// </summary>
    public RandomSegmentGenerator()
        : base(new Rectangle(0, 0, 11, 13), false)
    {
    }


    /// <summary>
    /// The seed is X + Y * 10, so the same centre always yields the same middle band, and distinct
    /// centres can share a seed: (3, 4) and (13, 3) both give 43.
    /// </summary>
    public override bool TryPlace(Point TheCenter)
    {
        //Create our random object for the choice of the middle part.
        Random StarterTileNumberToBePlayed = new Random(TheCenter.X + TheCenter.Y * 10);
        //Create an Integer between 0-2, because there are only three middle parts.
        int TheChosenStarterTileNumber = StarterTileNumberToBePlayed.Next(0, 3);
        // The assembled pattern's size comes from the footprint, not from the band lengths.
        TileKind[] OfficialPlatformArray = new TileKind[footprint.Width * footprint.Height];

        for (int i = 0; i < CoinOrDoors.Length; i++)
        {
            OfficialPlatformArray[i] = CoinOrDoors[i];
        }
        for (int i = 0; i < StartingChunks[TheChosenStarterTileNumber].Length; i++)
        {
            // The middle band starts right after the 55 top-band entries, at row 5.
            OfficialPlatformArray[i + CoinOrDoors.Length] = StartingChunks[TheChosenStarterTileNumber][i];
        }
        for (int i = 0; i < EndingWall.Length; i++)
        {
            // The bottom band starts at 55 + 33 = 88, which is row 8.
            OfficialPlatformArray[i + CoinOrDoors.Length + StartingChunks[TheChosenStarterTileNumber].Length] = EndingWall[i];
        }

        // FindAnchor is given the fully assembled pattern before placement is attempted, so it
        // sees the chosen middle band.
        FindAnchor(OfficialPlatformArray);
        // Unlike FloorPatchGenerator, the centre is passed unchanged to both base.TryPlace and
        // ApplyTiles; no top-left conversion is done here.
        if (base.TryPlace(TheCenter))
        {
            ApplyTiles(TheCenter, footprint.Width, footprint.Height, OfficialPlatformArray);
            return true;
        }
        return false;
    }
}
