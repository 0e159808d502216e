using System;
using System.IO;
using Base;
using Microsoft.Xna.Framework;
using Xunit;

/// <summary>
/// The dungeon is built the way GameplayScreen.LoadContent builds it: the slot's map is loaded
/// (a new slot has none), then the level manager is made with the loading screen and generates
/// the map from the seed when the grid is still empty. The screen manager has no game, so the
/// loading screen only keeps its text and no graphics device is needed.
/// </summary>
public class DungeonGenerationTests
{
    static readonly LoadingScreen Loading = LoadingScreen.Load(new ScreenManager(null), true, null, string.Empty, string.Empty, Vector2.Zero, null, new GameScreen[0]);

    static DungeonLevelManager LoadLevel(string slot, string seed)
    {
        GameDataStorage.StorageInfo.name = slot;
        GameTuning.SeedText = seed;
        GameDataStorage.LoadBinaryState();
        return new DungeonLevelManager(null, new GridLayout(), new SpawnManager2(null), Loading);
    }

    static byte[] MapBytes(TileMap map)
    {
        MemoryStream stream = new MemoryStream();
        map.BinaryWrite(new BinaryWriter(stream));
        return stream.ToArray();
    }

    static string NewSlot()
    {
        return "LevelGenTest" + Guid.NewGuid().ToString("N");
    }

    [Fact]
    public void ANewSlotGetsAMapThatOnlyItsSeedDecides()
    {
        string slot = NewSlot();
        LoadLevel(slot, "Ada");
        byte[] first = MapBytes(GameDataStorage.BinaryState);
        LoadLevel(slot, "Bob");
        byte[] other = MapBytes(GameDataStorage.BinaryState);
        LoadLevel(slot, "Ada");

        Assert.Equal(first, MapBytes(GameDataStorage.BinaryState));
        Assert.NotEqual(first, other);
    }

    [Fact]
    public void TheGeneratedMapKeepsItsRules()
    {
        LoadLevel(NewSlot(), "Ada");
        TileMap map = GameDataStorage.BinaryState;
        int width = DungeonLevelManager.MapWidth;
        int height = DungeonLevelManager.MapHeight;
        Assert.Equal(width, map.width);
        Assert.Equal(height, map.height);

        // The flood fill from the centre is counted in the trailer, and the map is remade until
        // it reaches one tile in a hundred. It stays inside the ring of the outer portal. The
        // pattern table's weights put pickups, creatures, climbing platforms (sheet column 4) and
        // sliding platforms (10 to 13) on open tiles.
        Point centre = DungeonLevelManager.GetCenterTile();
        int ring = (int)(3.2f * (width / 2 / DungeonLevelManager.GetZoneCount()));
        int reachable = 0;
        int[] placed = new int[4];
        for (int x = 0; x < width; x++)
        {
            for (int y = 0; y < height; y++)
            {
                if (DungeonLevelManager.ReachableTiles[x][y])
                {
                    reachable++;
                    Assert.True(Vector2.Distance(new Vector2(x, y), new Vector2(centre.X, centre.Y)) < ring + 3);
                }
                if (map.tiles[x][y].GetSlot() == BlockType.None)
                {
                    placed[0] += map.tiles[x][y].GetWidth() != 10 ? 1 : 0;
                    placed[1] += map.tiles[x][y].GetMargin() != 8 ? 1 : 0;
                    placed[2] += map.tiles[x][y].GetSheetColumn() == 4 ? 1 : 0;
                    placed[3] += map.tiles[x][y].GetSheetColumn() >= 10 && map.tiles[x][y].GetSheetColumn() <= 13 ? 1 : 0;
                }
            }
        }
        Assert.Equal(map.trailer, reachable);
        Assert.True(reachable >= width * height / 100);
        Assert.DoesNotContain(0, placed);

        // The hero starts where GameplayScreen puts it, in the floor patch right of the centre.
        Vector2 start = DungeonLevelManager.GetMapCenter() + new Vector2(540f, -240f)
            + new Vector2(DungeonLevelManager.TileSize * DungeonLevelManager.GetScaledBorder(), 0f);
        Point startTile = DungeonLevelManager.ToTileCoordinate(new Point((int)start.X, (int)start.Y));
        Assert.Equal(BlockType.None, map.tiles[startTile.X][startTile.Y].GetSlot());
        Assert.True(DungeonLevelManager.ReachableTiles[startTile.X][startTile.Y]);

        // Zones 2 to 4 each get one marker (sheet rows 18 to 20); those of zones 2 and 3 stand on
        // reached ground.
        for (int zone = 2; zone <= 4; zone++)
        {
            int count = 0;
            for (int x = 0; x < width; x++)
            {
                for (int y = 0; y < height; y++)
                {
                    if (map.tiles[x][y].GetSheetRow() == 16 + zone)
                    {
                        count++;
                        if (zone < 4)
                        {
                            Assert.True(DungeonLevelManager.ReachableTiles[x][y]);
                            Assert.Equal(BlockType.None, map.tiles[x][y].GetSlot());
                            Assert.NotEqual(BlockType.None, map.tiles[x][y + 1].GetSlot());
                        }
                    }
                }
            }
            Assert.Equal(1, count);
        }
    }

    [Fact]
    public void TheStartRoomIsTheHomeZoneThatTheRingLeavesOpen()
    {
        LoadLevel(NewSlot(), "amy");
        TileMap map = GameDataStorage.BinaryState;
        Point room = DungeonLevelManager.GetCenterTile() + new Point(DungeonLevelManager.GetScaledBorder(), 0);

        // The shop (sheet row 3) and the help sign (row 7) stand free, and so do the garden's
        // spawn point and the new game's start beside the guard.
        Point shop = room, sign = room + new Point(-5, 0), spawn = room + new Point(-1, 0), start = room + new Point(8, 5);
        Assert.Equal(3, map.tiles[shop.X][shop.Y].GetSheetRow());
        Assert.Equal(7, map.tiles[sign.X][sign.Y].GetSheetRow());
        foreach (Point free in new[] { shop, sign, spawn, start })
        {
            Assert.Equal(BlockType.None, map.tiles[free.X][free.Y].GetSlot());
            Assert.Equal(0, map.tiles[free.X][free.Y].GetMinValue());
        }
        // Zone 0 is the room's open cells, 21 by 25 round its centre, and only those.
        int home = 0;
        for (int x = 0; x < map.width; x++)
        {
            for (int y = 0; y < map.height; y++)
            {
                if (map.tiles[x][y].GetMinValue() == 0)
                {
                    home++;
                    Assert.InRange(x - room.X, -10, 10);
                    Assert.InRange(y - room.Y, -12, 12);
                    Assert.Equal(BlockType.None, map.tiles[x][y].GetSlot());
                }
            }
        }
        Assert.True(home > 200);
    }

    [Fact]
    public void ARoomIsPlacedOnlyInsideTheMapOnFreeGroundWithItsStartReached()
    {
        LoadLevel(NewSlot(), "Ada");
        TileMap map = GameDataStorage.BinaryState;
        TileGeneratorScreen room = new TileGeneratorScreen();
        Point centre = DungeonLevelManager.GetCenterTile();

        // Past the right edge, on the home zone (taken), and in the unreached outer zones.
        byte[] before = MapBytes(map);
        Assert.False(room.TryPlace(new Point(map.width - 5, centre.Y)));
        Assert.False(room.TryPlace(centre));
        Assert.False(room.TryPlace(new Point(100, 100)));
        Assert.Equal(before, MapBytes(map));

        // Every layout is 9 by 12 with its start tile at (4, 0); the area checked and taken
        // includes the far edges.
        Point spot = Point.Zero;
        for (int x = 0; x < map.width && spot == Point.Zero; x++)
        {
            for (int y = 0; y < map.height && spot == Point.Zero; y++)
            {
                if (DungeonLevelManager.ReachableTiles[x][y] && IsFree(x - 4, y, 9, 12))
                {
                    spot = new Point(x - 4, y);
                }
            }
        }
        Assert.True(room.TryPlace(spot));
        Assert.NotEqual(before, MapBytes(map));
        Assert.False(IsFree(spot.X, spot.Y, 0, 0) || IsFree(spot.X + 9, spot.Y + 12, 0, 0));
        Assert.False(room.TryPlace(spot));
    }

    static bool IsFree(int left, int top, int width, int height)
    {
        for (int x = left; x <= left + width; x++)
        {
            for (int y = top; y <= top + height; y++)
            {
                if (RoomPlacer.occupancy[x][y] != 0)
                {
                    return false;
                }
            }
        }
        return true;
    }

    [Fact]
    public void ASavedMapIsReadBackAndRestoredInsteadOfRegenerated()
    {
        string slot = NewSlot();
        LoadLevel(slot, "Ada");
        byte[] saved = MapBytes(GameDataStorage.BinaryState);
        GameDataStorage.SaveBinaryState();
        try
        {
            // Every field of every tile, the sizes and the trailer come back; the header keeps
            // nothing, and the restore registers the circular platform again.
            LoadLevel(slot, "Bob");
            Assert.Equal(saved, MapBytes(GameDataStorage.BinaryState));
            Rectangle everywhere = new Rectangle(0, 0, GridLayout.GridRowCount, GridLayout.CellsPerGrid);
            System.Collections.Generic.List<CellInfo> platforms = new System.Collections.Generic.List<CellInfo>();
            GameDataStorage.BinaryState.header.CollectUnshownPanels(ref everywhere, ref platforms);
            Assert.Single(platforms);
            Assert.IsType<CircularMotionData>(platforms[0]);
        }
        finally
        {
            new Serializer().TestDeleteDir(slot);
        }
    }
}
