/*
 * Places a rectangular room footprint on a shared occupancy grid and stamps a room's tile
 * definition into the level's tile storage. TryPlace is the entry point. IsAreaFree computes
 * occupiedArea from the candidate position plus the footprint offset and rejects any overlap with
 * cells already set to 1. IsTileAllowed then requires the anchor cell to be reachable. On success,
 * MarkOccupied writes the same rectangle back, unless the placer runs as a reactive simulation.
 * The anchor offset comes from FindAnchor or SetOffset, and PlaceRandomly drives TryPlace with
 * seeded positions. ApplyTiles separately clears and then fills a width-by-height block of
 * GameDataStorage.BinaryState.tiles from a row-major TileKind array.
 */
using System;
using Base;
using Microsoft.Xna.Framework;
using PlatformBase;

public class RoomPlacer
{
    /// <summary>
    /// When true, TryPlace only tests a position and never marks the occupancy grid, so repeated
    /// tests leave no trace.
    /// </summary>
    private bool m_reactiveSimulation;

    /// <summary>
    /// Holds the most recent position passed to TryPlace, recorded whether or not placement
    /// succeeded.
    /// </summary>
    protected Point lastPoint;
    /// <summary>
    /// The offset of the Start cell inside the room definition, added to a world position to find
    /// the cell that must be reachable. It stays at NoOffset (-1, -1) until FindStartAnchor finds a
    /// Start cell or SetOffset is called.
    /// </summary>
    private Point UpperLeftDistance = NoOffset;

    /// <summary>
    /// footprint is relative to the placement position. Its X and Y shift the occupied rectangle,
    /// and its Width and Height size it.
    /// </summary>
    protected Rectangle footprint = new Rectangle();
    /// <summary>
    /// Recomputed by SetOccupiedArea on every IsAreaFree call; MarkOccupied writes exactly this
    /// rectangle.
    /// </summary>
    protected Rectangle occupiedArea = new Rectangle();

    public RoomPlacer(Rectangle collidableRectangle, bool reactiveSimulation)
    {
        footprint = collidableRectangle;
        m_reactiveSimulation = reactiveSimulation;
    }

    /// <summary>
    /// These are protected aliases of TileKind values. ApplyTiles and FindStartAnchor compare
    /// against TileKind directly, not against these fields.
    /// </summary>
    protected static TileKind StartTile = TileKind.Start;
    protected static TileKind EmptyTile = TileKind.Empty;
    protected static TileKind UndefinedTile = TileKind.Undefined;
    protected static TileKind DungeonTile = TileKind.Dungeon;
    protected static TileKind EarthTile = TileKind.Earth;
    protected static TileKind HeavenTile = TileKind.Heaven;
    protected static TileKind RuinsTile = TileKind.Ruins;
    protected static TileKind TechnoTile = TileKind.Techno;
    protected static TileKind SolidTileA = TileKind.SolidA;
    protected static TileKind SolidTileB = TileKind.SolidB;
    protected static TileKind ArrowTileC = TileKind.ArrowC;
    protected static TileKind ArrowTileB = TileKind.ArrowB;
    protected static TileKind ArrowTileD = TileKind.ArrowD;
    protected static TileKind BridgeTileA = TileKind.BridgeA;
    protected static TileKind BridgeTileB = TileKind.BridgeB;
    protected static TileKind BridgeTileC = TileKind.BridgeC;
    protected static TileKind NoTile = TileKind.None;
    protected static TileKind DrillTileA = TileKind.DrillA;
    protected static TileKind DrillTileB = TileKind.DrillB;
    protected static TileKind PipeTileA = TileKind.PipeA;
    protected static TileKind PipeTileB = TileKind.PipeB;
    protected static TileKind PipeTileC = TileKind.PipeC;
    protected static TileKind PipeTileD = TileKind.PipeD;
    protected static TileKind PipeTileE = TileKind.PipeE;
    protected static TileKind PipeTileF = TileKind.PipeF;
    protected static TileKind PipeTileG = TileKind.PipeG;
    protected static TileKind PipeTileH = TileKind.PipeH;
    protected static TileKind FloorTile = TileKind.Floor;
    protected static TileKind ElectricTile = TileKind.Electric;
    protected static TileKind LadderTileA = TileKind.LadderA;
    protected static TileKind LadderTileB = TileKind.LadderB;
    protected static TileKind LadderTileC = TileKind.LadderC;
    protected static TileKind LadderTileD = TileKind.LadderD;
    protected static TileKind LadderTileE = TileKind.LadderE;
    protected static TileKind ColoredTileA = TileKind.ColoredA;
    protected static TileKind ColoredTileB = TileKind.ColoredB;
    protected static TileKind ColoredTileC = TileKind.ColoredC;
    protected static TileKind ColoredTileD = TileKind.ColoredD;
    protected static TileKind ColoredTileE = TileKind.ColoredE;
    protected static TileKind ColoredTileF = TileKind.ColoredF;
    protected static TileKind ColoredTileG = TileKind.ColoredG;
    protected static TileKind ColoredTileH = TileKind.ColoredH;
    protected static TileKind ColoredTileI = TileKind.ColoredI;
    protected static TileKind SpikeTile = TileKind.Spike;
    protected static TileKind UpgradeTile = TileKind.Upgrade;
    protected static TileKind RotateTile = TileKind.Rotate;
    protected static TileKind WallTileA = TileKind.Wall4;
    protected static TileKind WallTileB = TileKind.Wall6;
    protected static TileKind WallTileC = TileKind.Wall7;
    protected static TileKind WallTileD = TileKind.Wall1;
    protected static TileKind WallTileE = TileKind.Wall3;
    protected static TileKind OreTileA = TileKind.OreA;
    protected static TileKind OreTileB = TileKind.OreB;
    protected static TileKind OreTileC = TileKind.OreC;
    protected static TileKind OreTileD = TileKind.OreD;
    protected static TileKind OreTileE = TileKind.OreE;
    protected static TileKind OreTileF = TileKind.OreF;
    protected static TileKind OreTileG = TileKind.OreG;
    protected static TileKind OreTileH = TileKind.OreH;
    protected static TileKind OreTileI = TileKind.OreI;
    protected static TileKind OreTileJ = TileKind.OreJ;
    protected static TileKind GemTileA = TileKind.GemA;
    protected static TileKind GemTileB = TileKind.GemB;
    protected static TileKind GemTileC = TileKind.GemC;
    protected static TileKind GemTileD = TileKind.GemD;
    protected static TileKind GemTileE = TileKind.GemE;
    protected static TileKind GemTileF = TileKind.GemF;
    protected static TileKind GemTileG = TileKind.GemG;
    protected static TileKind GemTileH = TileKind.GemH;
    protected static TileKind GemTileI = TileKind.GemI;
    protected static TileKind GemTileJ = TileKind.GemJ;
    protected static TileKind VoidTileA = TileKind.VoidA;
    protected static TileKind VoidTileB = TileKind.VoidC;
    protected static TileKind VoidTileC = TileKind.VoidB;
    protected static TileKind VoidTileD = TileKind.VoidD;
    protected static TileKind VoidTileE = TileKind.VoidE;

    /// <summary>
    /// Sentinel offset meaning no Start cell has been found yet.
    /// </summary>
    public static Point NoOffset = new Point(-1, -1);

    /// <summary>
    /// A static grid shared by every RoomPlacer, indexed [x][y]; 1 marks an occupied cell. It
    /// starts null and must be assigned before any TryPlace call, since IsAreaFree reads its
    /// dimensions.
    /// </summary>
    public static byte[][] occupancy = null;

    public virtual bool TryPlace(Point worldPosition)
    {
        lastPoint = worldPosition;
        // The && short-circuits, so reachability is checked only for positions whose area is free.
        // IsAreaFree must run first because it sets the occupiedArea that MarkOccupied later
        // writes.
        bool success = IsAreaFree(worldPosition) && IsTileAllowed(worldPosition);
        // A failed test leaves the grid untouched. A success outside simulation marks the
        // rectangle, so later placements cannot overlap it.
        if (success && !m_reactiveSimulation)
        {
            MarkOccupied();
        }
        return success;
    }

    public void SetOccupiedArea(Point worldPosition)
    {
        // For example, position (10, 20) with footprint (1, 2, 5, 4) gives a rectangle at (11, 22)
        // with width 5 and height 4.
        occupiedArea = new Rectangle(worldPosition.X + footprint.X, worldPosition.Y + footprint.Y, footprint.Width, footprint.Height);
    }
    
    public void MarkOccupied()
    {
        // Both loops include their end value, so a rectangle of width 5 marks 6 columns.
        // IsAreaFree's bounds check keeps X + Width below the grid width, so these indices stay
        // inside the array.
        for (int i = occupiedArea.X; i <= occupiedArea.X + occupiedArea.Width; i++)
        {
            for (int j = occupiedArea.Y; j <= occupiedArea.Y + occupiedArea.Height; j++)
            {
                occupancy[i][j] = 1;
            }
        }
    }

    public void PlaceRandomly(int number, int variation)
    {
        // Separate generators for X and Y are seeded from the game seed plus different multiples
        // of variation. The same seed and variation always give the same sequence of candidates.
        Random random = new Random(GameTuning.ParseSeed() + 8 * variation);
        Random randomY = new Random(GameTuning.ParseSeed() + 23 * variation);
        // number counts attempts, not successful placements. A candidate that overlaps or is
        // unreachable is silently dropped.
        for(int i=0; i<number; i++)
        {
            // Random.Next excludes its upper bound, so X ranges from 0 to width minus footprint
            // width minus 2. A width of 100 with a footprint width of 10 gives 0 to 88. If the map
            // is too narrow, the upper bound falls below 0 and Next throws.
            int x = random.Next(0, GameDataStorage.BinaryState.width - footprint.Width - 1);
            int y = randomY.Next(0, GameDataStorage.BinaryState.height - footprint.Height - 1);
            TryPlace(new Point(x,y));
        }
    }

    public virtual bool IsTileAllowed(Point worldPosition)
    {
        // The checked cell is the world position plus the Start-cell offset, for example (30, 40)
        // plus (2, 1) gives (32, 41). This is the anchor cell, not the rectangle's corner.
        Point nextPosition = new Point(worldPosition.X + UpperLeftDistance.X, worldPosition.Y + UpperLeftDistance.Y);
        bool heroCanGoAt = DungeonLevelManager.ReachableTiles[nextPosition.X][nextPosition.Y];
        
        return heroCanGoAt;
    }

    private bool IsAreaFree(Point worldPosition)
    {
        SetOccupiedArea(worldPosition);

        // The grid's width and height are taken from the shared array itself, which assumes every
        // column has the same length.
        int width = occupancy.Length;
        int height = occupancy[0].Length;

        // Rejects rectangles that would leave the grid. The strict >= matches the inclusive loops
        // below, whose highest index is X + Width.
        if (occupiedArea.X < 0 || occupiedArea.Y < 0 || occupiedArea.X + occupiedArea.Width >= width || occupiedArea.Y + occupiedArea.Height >= height)
        {
            return false;
        }

        // Any single occupied cell in the inclusive rectangle makes the area unavailable.
        for (int i = occupiedArea.X; i <= occupiedArea.X + occupiedArea.Width; i++)
        {
            for (int j = occupiedArea.Y; j <= occupiedArea.Y + occupiedArea.Height; j++)
            {
                if (occupancy[i][j] == 1)
                {
                    return false;
                }
            }
        }

        return true;
    }

    public void FindAnchor(TileKind[] localDefinition)
    {
        // Uses the footprint's size as the dimensions of the definition array, so the definition
        // must be footprint.Width by footprint.Height.
        FindStartAnchor(footprint.Width, footprint.Height, localDefinition);
    }

    public void FindStartAnchor(int width, int height, TileKind[] localDefinition)
    {
        // The scan goes column by column, so the first Start cell found is the leftmost one, and
        // the topmost within that column. If no Start cell exists, the offset keeps its previous
        // value.
        for (int i = 0; i < width; i++)
        {
            for (int j = 0; j < height; j++)
            {
                // The definition is row-major: cell (i, j) sits at j * width + i. For width 4,
                // cell (1, 2) is element 9.
                if (localDefinition[j * width + i] == TileKind.Start)
                {
                    UpperLeftDistance = new Point(i, j);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Writes a room definition at worldPosition with no bounds check and without the footprint
    /// offset. The whole width-by-height block must lie inside the tiles array.
    /// </summary>
    public void ApplyTiles(Point worldPosition, int width, int height, TileKind[] localDefinition)
    {
        // BackCleaning
        for (int i = 0; i < width; i++)
        {
            for (int j = 0; j < height; j++)
            {
                int x = i + worldPosition.X;
                int y = j + worldPosition.Y;

                // Empty cells are skipped in both passes, so existing level content shows through
                // them. Every other cell, including Start and any kind with no case below, is
                // cleared here.
                if (localDefinition[j * width + i] != TileKind.Empty)
                {
                    // Every non-Empty cell is cleared and reset before any cell is filled in the
                    // second pass.
                    GameDataStorage.BinaryState.tiles[x][y].SetSlot(BlockType.None);
                    DungeonLevelManager.ResetTileState(x, y);
                }
            }
        }


        // FrontFilling
        for (int i = 0; i < width; i++)
        {
            for (int j = 0; j < height; j++)
            {
                int x = i + worldPosition.X;
                int y = j + worldPosition.Y;

                TileKind currentCode = localDefinition[j * width + i];

                // Kinds without a case, such as Start and None, keep the cleared state from the
                // first pass.
                switch (currentCode)
                {
                    // Each of the six base kinds sets width 10 and its own default block slot.
                    case TileKind.Undefined:
                        GameDataStorage.BinaryState.tiles[x][y].SetWidth((byte)10);
                        GameDataStorage.BinaryState.tiles[x][y].SetSlot(BlockType.UndefinedBlock);
                        break;
                    case TileKind.Dungeon:
                        GameDataStorage.BinaryState.tiles[x][y].SetWidth((byte)10);
                        GameDataStorage.BinaryState.tiles[x][y].SetSlot(BlockType.Dungeon_Default_1);
                        break;
                    case TileKind.Earth:
                        GameDataStorage.BinaryState.tiles[x][y].SetWidth((byte)10);
                        GameDataStorage.BinaryState.tiles[x][y].SetSlot(BlockType.Earth_Default_1);
                        break;
                    case TileKind.Heaven:
                        GameDataStorage.BinaryState.tiles[x][y].SetWidth((byte)10);
                        GameDataStorage.BinaryState.tiles[x][y].SetSlot(BlockType.Heaven_Default_1);
                        break;
                    case TileKind.Ruins:
                        GameDataStorage.BinaryState.tiles[x][y].SetWidth((byte)10);
                        GameDataStorage.BinaryState.tiles[x][y].SetSlot(BlockType.Ruins_Default_1);
                        break;
                    case TileKind.Techno:
                        GameDataStorage.BinaryState.tiles[x][y].SetWidth((byte)10);
                        GameDataStorage.BinaryState.tiles[x][y].SetSlot(BlockType.Techno_Default_1);
                        break;
                    case TileKind.Electric:
                        GameDataStorage.BinaryState.tiles[x][y].SetWidth((byte)10);
                        GameDataStorage.BinaryState.tiles[x][y].SetSlot(BlockType.ElectricBlock01);
                        break;
                    // The width comes from the zone range of the tile's own min value, read after
                    // the reset in the first pass.
                    case TileKind.Upgrade:
                        GameDataStorage.BinaryState.tiles[x][y].SetWidth(DungeonLevelManager.GetZoneRange(GameDataStorage.BinaryState.tiles[x][y].GetMinValue(), AxisKind.Horizontal));
                        break;
                    case TileKind.Rotate:
                        // Uses the next zone's range unless the tile is already in the last zone.
                        // With 4 zones, min value 1 reads zone 2, and min value 3 stays on zone 3.
                        if (GameDataStorage.BinaryState.tiles[x][y].GetMinValue() == DungeonLevelManager.GetZoneCount() - 1)
                        {
                            GameDataStorage.BinaryState.tiles[x][y].SetWidth(DungeonLevelManager.GetZoneRange(GameDataStorage.BinaryState.tiles[x][y].GetMinValue(), AxisKind.Horizontal));
                        }
                        else
                        {
                            GameDataStorage.BinaryState.tiles[x][y].SetWidth(DungeonLevelManager.GetZoneRange(GameDataStorage.BinaryState.tiles[x][y].GetMinValue() + 1, AxisKind.Horizontal));
                        }
                        break;
                    // Each wall kind sets only the margin, to the number in its enum name.
                    case TileKind.Wall1:
                        GameDataStorage.BinaryState.tiles[x][y].SetMargin((byte)1);
                        break;
                    case TileKind.Wall3:
                        GameDataStorage.BinaryState.tiles[x][y].SetMargin((byte)3);
                        break;
                    case TileKind.Wall4:
                        GameDataStorage.BinaryState.tiles[x][y].SetMargin((byte)4);
                        break;
                    case TileKind.Wall6:
                        GameDataStorage.BinaryState.tiles[x][y].SetMargin((byte)6);
                        break;
                    case TileKind.Wall7:
                        GameDataStorage.BinaryState.tiles[x][y].SetMargin((byte)7);
                        break;
                    // Both solid kinds clear the slot again, set sheet row 52 and mark the
                    // material solid.
                    case TileKind.SolidA:
                    case TileKind.SolidB:
                        GameDataStorage.BinaryState.tiles[x][y].SetSlot(BlockType.None);
                        GameDataStorage.BinaryState.tiles[x][y].SetSheetRow((byte)52);
                        GameDataStorage.BinaryState.tiles[x][y].SetMaterial(BlockFlag.Solid);
                        break;
                    case TileKind.ArrowB:
                        GameDataStorage.BinaryState.tiles[x][y].SetMaterial(BlockFlag.Solid);
                        GameDataStorage.BinaryState.tiles[x][y].SetSheetRow((byte)2);
                        GameDataStorage.BinaryState.tiles[x][y].SetWidth((byte)10);
                        break;
                    case TileKind.ArrowC:
                        GameDataStorage.BinaryState.tiles[x][y].SetMaterial(BlockFlag.Solid);
                        GameDataStorage.BinaryState.tiles[x][y].SetWidth((byte)10);
                        GameDataStorage.BinaryState.tiles[x][y].SetSheetRow((byte)3);
                        break;
                    // Unlike the other arrow and bridge kinds, this one sets material None instead
                    // of Solid.
                    case TileKind.ArrowD:
                        GameDataStorage.BinaryState.tiles[x][y].SetMaterial(BlockFlag.None);
                        GameDataStorage.BinaryState.tiles[x][y].SetWidth((byte)10);
                        GameDataStorage.BinaryState.tiles[x][y].SetSheetRow((byte)4);
                        break;
                    case TileKind.BridgeA:
                        GameDataStorage.BinaryState.tiles[x][y].SetMaterial(BlockFlag.Solid);
                        GameDataStorage.BinaryState.tiles[x][y].SetWidth((byte)10);
                        GameDataStorage.BinaryState.tiles[x][y].SetSheetRow((byte)5);
                        break;
                    case TileKind.BridgeB:
                        GameDataStorage.BinaryState.tiles[x][y].SetMaterial(BlockFlag.Solid);
                        GameDataStorage.BinaryState.tiles[x][y].SetWidth((byte)10);
                        GameDataStorage.BinaryState.tiles[x][y].SetSheetRow((byte)6);
                        break;
                    case TileKind.BridgeC:
                        GameDataStorage.BinaryState.tiles[x][y].SetMaterial(BlockFlag.Solid);
                        GameDataStorage.BinaryState.tiles[x][y].SetWidth((byte)10);
                        GameDataStorage.BinaryState.tiles[x][y].SetSheetRow((byte)7);
                        break;
                    // Ladder kinds set only consecutive sheet rows, 8 through 12.
                    case TileKind.LadderA:
                        GameDataStorage.BinaryState.tiles[x][y].SetSheetRow((byte)8);
                        break;
                    case TileKind.LadderB:
                        GameDataStorage.BinaryState.tiles[x][y].SetSheetRow((byte)9);
                        break;
                    case TileKind.LadderC:
                        GameDataStorage.BinaryState.tiles[x][y].SetSheetRow((byte)10);
                        break;
                    case TileKind.LadderD:
                        GameDataStorage.BinaryState.tiles[x][y].SetSheetRow((byte)11);
                        break;
                    case TileKind.LadderE:
                        GameDataStorage.BinaryState.tiles[x][y].SetSheetRow((byte)12);
                        break;
                    case TileKind.ColoredA:
                    case TileKind.ColoredB:
                    case TileKind.ColoredC:
                    case TileKind.ColoredD:
                    case TileKind.ColoredE:
                    case TileKind.ColoredF:
                    case TileKind.ColoredG:
                    case TileKind.ColoredH:
                    case TileKind.ColoredI:
                        GameDataStorage.BinaryState.tiles[x][y].SetMaterial(BlockFlag.Solid);
                        GameDataStorage.BinaryState.tiles[x][y].SetWidth((byte)10);
                        // The sheet row is the enum's numeric value minus 58, so these kinds must
                        // stay consecutive in TileKind for the rows to line up.
                        GameDataStorage.BinaryState.tiles[x][y].SetSheetRow((byte)((int)localDefinition[j * width + i] - 58));
                        break;
                    // Drill, pipe and floor kinds set only the sheet column. The pipe columns are
                    // not in enum order: PipeD uses 15 and PipeH uses 19.
                    case TileKind.DrillA:
                        GameDataStorage.BinaryState.tiles[x][y].SetSheetColumn((byte)8);
                        break;
                    case TileKind.DrillB:
                        GameDataStorage.BinaryState.tiles[x][y].SetSheetColumn((byte)6);
                        break;
                    case TileKind.PipeA:
                        GameDataStorage.BinaryState.tiles[x][y].SetSheetColumn((byte)14);
                        break;
                    case TileKind.PipeB:
                        GameDataStorage.BinaryState.tiles[x][y].SetSheetColumn((byte)16);
                        break;
                    case TileKind.PipeC:
                        GameDataStorage.BinaryState.tiles[x][y].SetSheetColumn((byte)17);
                        break;
                    case TileKind.PipeD:
                        GameDataStorage.BinaryState.tiles[x][y].SetSheetColumn((byte)15);
                        break;
                    case TileKind.PipeE:
                        GameDataStorage.BinaryState.tiles[x][y].SetSheetColumn((byte)18);
                        break;
                    case TileKind.PipeF:
                        GameDataStorage.BinaryState.tiles[x][y].SetSheetColumn((byte)20);
                        break;
                    case TileKind.PipeG:
                        GameDataStorage.BinaryState.tiles[x][y].SetSheetColumn((byte)21);
                        break;
                    case TileKind.PipeH:
                        GameDataStorage.BinaryState.tiles[x][y].SetSheetColumn((byte)19);
                        break;
                    case TileKind.Floor:
                        GameDataStorage.BinaryState.tiles[x][y].SetSheetColumn((byte)1);
                        break;
                    case TileKind.OreA:
                    case TileKind.OreB:
                    case TileKind.OreC:
                    case TileKind.OreD:
                    case TileKind.OreE:
                    case TileKind.OreF:
                    case TileKind.OreG:
                    case TileKind.OreH:
                    case TileKind.OreI:
                    case TileKind.OreJ:
                        // The frame count is the enum value minus 177; a kind whose value is 180
                        // gets frame count 3.
                        GameDataStorage.BinaryState.tiles[x][y].SetFrameCount((byte)((int)localDefinition[j * width + i] - 177));
                        break;
                    case TileKind.GemA:
                    case TileKind.GemB:
                    case TileKind.GemC:
                    case TileKind.GemD:
                    case TileKind.GemE:
                    case TileKind.GemF:
                    case TileKind.GemG:
                    case TileKind.GemH:
                    case TileKind.GemI:
                    case TileKind.GemJ:
                        // The frame count is the enum value minus 187, and the slot is block type
                        // 112 plus that same number. For example, value 190 gives frame 3 and
                        // block type 115.
                        GameDataStorage.BinaryState.tiles[x][y].SetFrameCount((byte)((int)localDefinition[j * width + i] - 10 - 177));
                        GameDataStorage.BinaryState.tiles[x][y].SetSlot((BlockType)(112 + (int)localDefinition[j * width + i] - 187));
                        break;
                    // Spike sets only sheet row 45.
                    case TileKind.Spike:
                        GameDataStorage.BinaryState.tiles[x][y].SetSheetRow((byte)45);
                        break;
                    case TileKind.VoidA:
                    case TileKind.VoidB:
                    case TileKind.VoidC:
                    case TileKind.VoidD:
                    case TileKind.VoidE:
                        // The sheet row is 46 plus the enum value minus 197, so value 199 gives
                        // row 48.
                        GameDataStorage.BinaryState.tiles[x][y].SetSheetRow((byte)(46 + (int)localDefinition[j * width + i] - 197));
                        break;
                }
            }
        }
    }

    public Point GetOffset()
    {
        return UpperLeftDistance;
    }

    /// <summary>
    /// Overrides the anchor offset directly, for callers that do not scan a definition with
    /// FindAnchor.
    /// </summary>
    public void SetOffset(Point upperLeftDistance)
    {
        UpperLeftDistance = upperLeftDistance;
    }
}
