using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

public sealed partial class DungeonLevelManager : PlatformBase.LevelBankManager
{
	/// <summary>
	/// Shown by RunCellularAutomaton at its sixth step and by GenerateLevel before the decoration
	/// passes; SetLoadingScreen can replace it after construction.
	/// </summary>
	private Base.LoadingScreen m_LoadingScreen;

	/// <summary>
	/// Source of the chunk window and view rectangle in EnterUpdate and of the chunk regions that
	/// HandleBankCreation turns into banks.
	/// </summary>
	private GridLayout m_GridLayout;

	/// <summary>
	/// Set to GridLayout.ColumnCount; it is the width in tiles of the outer band that
	/// BuildBorderWalls, MarkFloorTiles and IsInteriorOpenTile keep out of.
	/// </summary>
	private int m_BankWidth;

	/// <summary>
	/// Set to GridLayout.RowCount; the height in tiles of the top and bottom outer band, matching
	/// m_BankWidth on the other axis.
	/// </summary>
	private int m_BankHeight;

	/// <summary>
	/// Thickness of the wall band laid just inside the outer band; with 3 the wall covers four tile
	/// columns on the left, from m_BankWidth to m_BankWidth + 3.
	/// </summary>
	private int m_BankSize;

	/// <summary>
	/// Handed a back reference to this manager in the constructor through SetLevelManager.
	/// </summary>
	private SpawnManager2 m_SpawnManager;

	/// <summary>
	/// Refreshed only when the chunk window changes in EnterUpdate, so it can lag behind small
	/// scrolls inside one chunk window.
	/// </summary>
	private Rectangle m_ViewRect;

	/// <summary>
	/// Chunk window of the current view; EnterUpdate compares old and new values to detect
	/// movement, and the view tests and HandleBankCreation read it.
	/// </summary>
	private Rectangle m_DisplayWindow;

	/// <summary>
	/// Indexed [zone][item]: BuildWeightTable transposes GameTuning.PatternTable into it so each
	/// zone row can be sliced by an item range for PickWeightedIndex.
	/// </summary>
	private static int[][] ms_WeightTable;

	/// <summary>
	/// Indexed [zone][axis]: the offset of the heaviest item in items 0 to 9 for axis 0 and items
	/// 10 to 19 for axis 1.
	/// </summary>
	private static int[][] ms_ZoneRanges;

	/// <summary>
	/// One list per zone of the enemy item flags whose first positive pattern weight falls in that
	/// zone.
	/// </summary>
	private static List<GameTuning.ItemFlag>[] ms_ZoneItems;

	/// <summary>
	/// Per enemy pattern, the zone holding its first positive weight; stays 0 when the pattern has
	/// none.
	/// </summary>
	private static int[] ms_ZoneIndices;

	/// <summary>
	/// Per enemy pattern, a count derived from its negative weights and the zone display cost in
	/// ComputeZoneCounts; 0 for patterns that fail the bit test.
	/// </summary>
	private static int[] ms_ZoneCounts;

	/// <summary>
	/// Per score entry, true when the first nonzero pattern value for that entry was negative,
	/// which selects the speed-based formula in InitializeScoreTable.
	/// </summary>
	private static bool[] ms_ZoneInverted;

	/// <summary>
	/// Map width in tiles, GridRowCount chunk columns of ColumnCount tiles each.
	/// </summary>
	public static int MapWidth;

	/// <summary>
	/// Map height in tiles, CellsPerGrid chunk rows of RowCount tiles each.
	/// </summary>
	public static int MapHeight;

	/// <summary>
	/// Map centre in world pixels; ring and platform placement measure their radii from this point.
	/// </summary>
	public static Vector2 MapCenter;

	/// <summary>
	/// Tile under the map centre; flood fill, stair search and the floor patch start from it.
	/// </summary>
	public static Point CenterTile;

	/// <summary>
	/// Ring radius in tiles for PlaceExitStairs, measured once and reused; 0 means not yet
	/// measured.
	/// </summary>
	private int m_StairsDepth;

	/// <summary>
	/// Second grid for the automaton's double buffering, so each step reads one grid while writing
	/// the other.
	/// </summary>
	private ItemData[][] m_BufferGrid;

	/// <summary>
	/// Seeded from GameTuning.ParseSeed; used only for material and shape variant picks, apart from
	/// the per-pass Random instances.
	/// </summary>
	private Random m_Random;

	/// <summary>
	/// Flood fill result indexed [x][y]; PlaceZoneMarkers and PlaceShapeMarkers only pick tiles
	/// marked true here.
	/// </summary>
	public static bool[][] ReachableTiles;

	/// <summary>
	/// One row per ZoneKind value: grow steps, smooth steps, fill chance in percent and the solid
	/// neighbour limit used by RunCellularAutomaton.
	/// </summary>
	private int[][] m_CellularSettings;

	/// <summary>
	/// Room templates indexed by zone kind; only kind 0 reaches them, through the stamping branch
	/// of the automaton.
	/// </summary>
	private ChunkData[] m_RoomChunks;

	/// <summary>
	/// Width of each zone ring as a percentage of half the map width; ComputeZoneLayout sums them
	/// into m_ZoneRadii.
	/// </summary>
	private int[] m_ZonePercentages;

	/// <summary>
	/// Outer radius in tiles of each zone ring, cumulative from the centre; entry 0 stays 0.
	/// </summary>
	private int[] m_ZoneRadii;

	/// <summary>
	/// Per zone six material weights in the order Earth, Techno, Ruins, Dungeon, Heaven, Turquoise;
	/// after the constructor the row holds running sums of the first five.
	/// </summary>
	private int[][] m_DefaultWeights;

	private int[][] m_TopWeights;

	private int[][] m_InsideWeights;

	private int[][] m_HalfWeights;

	private int[][] m_SideWeights;

	/// <summary>
	/// Per zone sum of the first five material weights, the exclusive upper bound for
	/// PickMaterialVariant's roll.
	/// </summary>
	private int[] m_DefaultTotals;

	private int[] m_TopTotals;

	private int[] m_InsideTotals;

	private int[] m_HalfTotals;

	private int[] m_LeftTotals;

	private int[] m_RightTotals;

	/// <summary>
	/// Requires GridLayout statics to be set, since the map size is derived from them, and leaves a
	/// complete map plus score table behind when it returns.
	/// </summary>
	public DungeonLevelManager(GardenLevel level, GridLayout gridLayout, SpawnManager2 spawnManager, Base.LoadingScreen loadingScreen)
		: base(level)
	{
		m_BankWidth = GridLayout.ColumnCount;
		m_BankHeight = GridLayout.RowCount;
		// Rows 0 to 5 are picked by ZoneKinds; see GetIterationCount for how the step count comes
		// from these rows.
		m_BankSize = 3;

		// The kind 0 row is never filled randomly because that kind stamps room templates instead;
		// kind 5 has fill chance 0 and copies through every later step.
		m_CellularSettings = new int[][]
		{
			new int[] { 1, 0, -1, 0 },
			new int[] { 1, 0, 33, 0 },
			new int[] { 9, 0, 32, 4 },
			new int[] { 2, 0, 0, 8 },
			new int[] { 1, 0, 0, 0 },
			new int[] { -1, 0, 0, 0 }
		};
		// With index 1 set to ms_ScaleStep (4) the entries add up to 100, so the zone radii
		// together reach about half the map width.
		int[] zonePercentages = new int[] { 0, 0, 10, 13, 10, 11, 14, 13, 11, 13, 1 };
		// ms_ScaleStep is a static initialised at its declaration, so it is already 4 when any
		// instance is built.
		zonePercentages[1] = ms_ScaleStep;
		m_ZonePercentages = zonePercentages;

		// Eleven rows, one per zone; the sixth column never enters the running sums, so a zone
		// whose first five weights are all zero falls through to Turquoise.
		m_DefaultWeights = new int[][]
		{
			new int[] { 10, 0, 0, 0, 0, 0 },
			new int[] { 0, 0, 0, 0, 0, 1 },
			new int[] { 10, 0, 0, 0, 0, 0 },
			new int[] { 0, 10, 0, 0, 0, 0 },
			new int[] { 0, 0, 10, 0, 0, 0 },
			new int[] { 10, 0, 0, 0, 0, 0 },
			new int[] { 10, 0, 0, 0, 0, 0 },
			new int[] { 0, 10, 0, 10, 0, 0 },
			new int[] { 0, 0, 0, 10, 0, 0 },
			new int[] { 0, 0, 0, 10, 0, 0 },
			new int[] { 0, 0, 0, 0, 10, 0 },
		};
		m_TopWeights = new int[][]
		{
			new int[] { 10, 0, 0, 0, 0, 0 },
			new int[] { 0, 0, 0, 0, 0, 1 },
			new int[] { 10, 15, 0, 0, 0, 0 },
			new int[] { 0, 10, 0, 0, 0, 0 },
			new int[] { 2, 0, 15, 0, 0, 0 },
			new int[] { 15, 0, 1, 0, 0, 0 },
			new int[] { 0, 0, 10, 0, 0, 0 },
			new int[] { 0, 10, 0, 10, 0, 0 },
			new int[] { 0, 0, 0, 10, 0, 0 },
			new int[] { 0, 0, 0, 10, 0, 0 },
			new int[] { 0, 10, 0, 0, 10, 0 }
		};
		m_InsideWeights = new int[][]
		{
			new int[] { 10, 0, 0, 0, 0, 0 },
			new int[] { 0, 0, 0, 0, 0, 1 },
			new int[] { 10, 0, 0, 0, 0, 0 },
			new int[] { 10, 1, 0, 0, 0, 0 },
			new int[] { 0, 0, 10, 0, 0, 0 },
			new int[] { 10, 0, 0, 0, 0, 0 },
			new int[] { 10, 0, 0, 0, 0, 0 },
			new int[] { 0, 10, 0, 10, 0, 0 },
			new int[] { 0, 0, 1, 10, 0, 0 },
			new int[] { 0, 0, 0, 10, 10, 0 },
			new int[] { 0, 0, 0, 0, 10, 0 }
		};
		m_HalfWeights = new int[][]
		{
			new int[] { 10, 0, 0, 0, 0, 0 },
			new int[] { 0, 0, 0, 0, 0, 1 },
			new int[] { 10, 2, 0, 0, 0, 0 },
			new int[] { 0, 10, 0, 0, 0, 0 },
			new int[] { 1, 0, 15, 0, 0, 0 },
			new int[] { 15, 0, 1, 0, 0, 0 },
			new int[] { 0, 1, 0, 0, 0, 0 },
			new int[] { 0, 10, 0, 10, 0, 0 },
			new int[] { 0, 0, 0, 10, 0, 0 },
			new int[] { 0, 0, 0, 10, 0, 0 },
			new int[] { 0, 10, 0, 0, 10, 0 }
		};
		m_SideWeights = new int[][]
		{
			new int[] { 10, 0, 0, 0, 0, 0 },
			new int[] { 0, 0, 0, 0, 0, 1 },
			new int[] { 10, 1, 0, 0, 0, 0 },
			new int[] { 0, 10, 0, 0, 0, 0 },
			new int[] { 0, 0, 10, 0, 0, 0 },
			new int[] { 10, 0, 0, 0, 0, 0 },
			new int[] { 0, 0, 10, 0, 0, 0 },
			new int[] { 0, 10, 0, 10, 0, 0 },
			new int[] { 0, 0, 5, 10, 0, 0 },
			new int[] { 0, 0, 0, 10, 0, 0 },
			new int[] { 0, 10, 0, 0, 10, 0 }
		};

		// Placeholders; ComputeCumulativeWeights overwrites each entry with the real per-zone
		// total.
		m_DefaultTotals = new int[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
		m_TopTotals = new int[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
		m_InsideTotals = new int[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
		m_HalfTotals = new int[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
		m_LeftTotals = new int[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
		m_RightTotals = new int[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
		m_LoadingScreen = loadingScreen;

		InitializePartitionSettings();
		PrepareLevelObjects();

		// Generation passes create their own Random instances, so this one only drives the variant
		// choices in ApplyEdgeMaterials.
		m_Random = new Random(GameTuning.ParseSeed());
		MapWidth = GridLayout.GridRowCount * GridLayout.ColumnCount;
		MapHeight = GridLayout.CellsPerGrid * GridLayout.RowCount;
		// Both coordinates use half of MapWidth; with MapWidth 400 the centre tile is (200, 200)
		// and the pixel centre (12000, 12000).
		MapCenter = new Vector2(GetMapWidth() / 2 * GetTileSize(), GetMapWidth() / 2 * GetTileSize());
		CenterTile = new Point(GetMapWidth() / 2, GetMapWidth() / 2);
		m_GridLayout = gridLayout;
		m_SpawnManager = spawnManager;
		spawnManager.SetLevelManager(this);

		// Replaces each weight table with running sums in place through the ref arguments, which
		// PickMaterialVariant relies on.
		ComputeCumulativeWeights(ref m_DefaultWeights, ref m_DefaultTotals);
		ComputeCumulativeWeights(ref m_TopWeights, ref m_TopTotals);
		ComputeCumulativeWeights(ref m_InsideWeights, ref m_InsideTotals);
		ComputeCumulativeWeights(ref m_HalfWeights, ref m_HalfTotals);
		// The side table serves both edges, its totals going to m_LeftTotals.
		ComputeCumulativeWeights(ref m_SideWeights, ref m_LeftTotals);
		// Cloned so the right edge has its own totals array with the same values as the left.
		m_RightTotals = (int[])m_LeftTotals.Clone();
		// Must run after the weight tables become cumulative, since edge materials are picked from
		// them during generation.
		GenerateLevel();
		// Must follow GenerateLevel because it reads ms_ZoneRanges through GetZoneRange, which
		// generation fills.
		InitializeScoreTable();
	}

	/// <summary>
	/// Pixels per tile; every tile-to-pixel conversion in this class multiplies or divides by it.
	/// </summary>
	public static int TileSize = 60;

	public static int OpenTileCount = 0;

	/// <summary>
	/// Each CollectZoneItems call appends to this list without clearing it.
	/// </summary>
	private static List<GameTuning.ItemFlag> ms_SpecialItems = new List<GameTuning.ItemFlag>();

	/// <summary>
	/// RandomizeTileValues draws tile levels from MinTileValue to MaxTileValue inclusive.
	/// </summary>
	public static int MinTileValue = 20;

	public static int MaxTileValue = 40;

	/// <summary>
	/// Computed once at type initialisation from the two values above; 40 - 20 gives 20.
	/// </summary>
	public static int TileValueRange = MaxTileValue - MinTileValue;

	/// <summary>
	/// Zone index to kind; its length of eleven sets GetZoneCount, and only zones 0 to 4 (kinds 5,
	/// 3, 0, 2, 1) are processed by the automaton.
	/// </summary>
	public static ZoneKind[] ZoneKinds = new[]
	{
		(ZoneKind)5,
		(ZoneKind)3,
		(ZoneKind)0,
		(ZoneKind)2,
		(ZoneKind)1,
		(ZoneKind)4,
		(ZoneKind)4,
		(ZoneKind)4,
		(ZoneKind)4,
		(ZoneKind)4,
		(ZoneKind)4
	};

	/// <summary>
	/// Replaces the zone 1 percentage and scales GetScaledBorder.
	/// </summary>
	private static int ms_ScaleStep = 4;

	/// <summary>
	/// The collidable must be a PlatformBase.Movable or the cast throws; it leaves the layer list
	/// even when no bank covers its chunk.
	/// </summary>
	public void RemoveFromLevel(PlatformBase.Collidable collidable)
	{
		MapChunkLoader bank = FindBank((PlatformBase.Movable)collidable);
		if (bank != null)
		{
			((Base.Bank)bank).Unload(collidable);
		}
		((PlatformBase.LevelBase)CurrentLevel).LayerObjectsList.Remove(collidable);
	}

	/// <summary>
	/// Adds only when a bank covers the collidable's chunk; otherwise it is neither loaded nor
	/// listed.
	/// </summary>
	public void AddToLevel(PlatformBase.Collidable collidable)
	{
		MapChunkLoader bank = FindBank((PlatformBase.Movable)collidable);
		if (bank != null)
		{
			((Base.Bank)bank).Load(collidable);
			((PlatformBase.LevelBase)CurrentLevel).LayerObjectsList.Add(collidable);
		}
	}

	/// <summary>
	/// Linear scan of BankList returning the first MapChunkLoader whose chunk origin matches, or
	/// null.
	/// </summary>
	private MapChunkLoader FindBank(PlatformBase.Movable movable)
	{
		Point worldPosition = movable.WorldPosition;
		// Adds half a tile to each axis so the chunk is chosen by the tile's centre rather than
		// its top-left corner.
		Point chunkOrigin = GridLayout.ToGridCell(new Point(worldPosition.X + TileSize / 2, worldPosition.Y + TileSize / 2));
		for (int i = 0; i < BankList.Count; i++)
		{
			MapChunkLoader bank = BankList[i] as MapChunkLoader;
			if (bank != null && bank.GetChunkOrigin() == chunkOrigin)
			{
				return bank;
			}
		}
		return null;
	}

	private void InitializePartitionSettings()
	{
		var totalBlockCount = 0;
		for (var i = 0; i < m_ZonePercentages.Length; i++)
		{
			totalBlockCount += m_ZonePercentages[i];
		}
	}

	private void PrepareLevelObjects()
	{
	}

	/// <summary>
	/// Returns through the base method when neither collector reports anything, so the base decides
	/// the list in the idle case.
	/// </summary>
	public override bool HandleBankCreation(out List<Base.Bank> newBankList)
	{
		List<Point> removedRegions = new List<Point>();
		List<CellInfo> removedCells = new List<CellInfo>();
		// Both collectors receive the current chunk window and fill their lists through ref.
		m_GridLayout.CollectUnloadedChunks(ref m_DisplayWindow, ref removedRegions);
		GameDataStorage.BinaryState.header.CollectUnshownPanels(ref m_DisplayWindow, ref removedCells);

		if (removedRegions.Count == 0 && removedCells.Count == 0)
			return base.HandleBankCreation(out newBankList);

		if (Base.ScreenManager.ms_drawBankDebugInfos)
			Base.ScreenManager.ms_lastCreationStartDate = DateTime.Now;

		// Builds one MapChunkLoader per chunk region and one PlatformLayer per panel cell, then
		// reports true.
		newBankList = new List<Base.Bank>();

		foreach (var region in removedRegions)
		{
			AddBlockPartitionToEarthAreaEdges(region);
			var marker = new EmptyMarker();
			var newBank = new MapChunkLoader(this, region, marker);
			newBankList.Add(newBank);
		}
		foreach (var cell in removedCells)
		{
			var newBank = new PlatformLayer(this, cell);
			newBankList.Add(newBank);
		}

		return true;
	}

	/// <summary>
	/// CurrentLevel must be a GardenLevel; returns true only when the chunk window moved.
	/// </summary>
	public override bool EnterUpdate()
	{
		Base.DisplayWindow displayWindow = ((GardenLevel)CurrentLevel).GetDisplayWindow();
		var zoomValue = displayWindow.ZoomValues[displayWindow.ZoomIndex];
		var topLeft = displayWindow.GetLeftUpPointInMainFrame();
		var oldDisplayWindow = m_DisplayWindow;
		// The window depends on the top-left point and the active zoom value, so zooming alone can
		// change it.
		m_DisplayWindow = m_GridLayout.GetChunkWindow(topLeft, zoomValue);

		if (oldDisplayWindow != m_DisplayWindow)
		{
			m_ViewRect = m_GridLayout.GetViewRectangle(topLeft, zoomValue);
			return true;
		}
		return false;
	}

	/// <summary>
	/// The point must be in the same units as m_DisplayWindow, as returned by GetChunkWindow.
	/// </summary>
	public bool IsOutsideView(Point point)
	{
		return !m_DisplayWindow.Contains(point);
	}

	/// <summary>
	/// True when the rectangle shares no area with the chunk window.
	/// </summary>
	public bool IsOutsideViewRect(Rectangle rectangle)
	{
		return !m_DisplayWindow.Intersects(rectangle);
	}

	private void AddBlockPartitionToEarthAreaEdges(Point region)
	{
	}

	/// <summary>
	/// Allocates the grid column-first as [x][y] and records its size in BinaryState, where
	/// ClearCircle and FillCircleWithTile read their bounds.
	/// </summary>
	private void InitializeTileGrid()
	{
		GameDataStorage.BinaryState.width = MapWidth;
		GameDataStorage.BinaryState.height = MapHeight;
		GameDataStorage.BinaryState.tiles = new ItemData[MapWidth][];
		for (int x = 0; x < MapWidth; x++)
		{
			GameDataStorage.BinaryState.tiles[x] = new ItemData[MapHeight];
			for (int y = 0; y < MapHeight; y++)
			{
				GameDataStorage.BinaryState.tiles[x][y] = new ItemData(0);
			}
		}
	}

	/// <summary>
	/// Each PatternTable row must hold at least GetZoneCount entries, since every zone column is
	/// read.
	/// </summary>
	private void BuildWeightTable()
	{
		int itemCount = GameTuning.PatternTable.Length;
		ms_WeightTable = new int[GetZoneCount()][];
		for (int zone = 0; zone < GetZoneCount(); zone++)
		{
			ms_WeightTable[zone] = new int[itemCount];
		}
		// Transposes [item][zone] into [zone][item]; e.g. PatternTable[34][2] becomes
		// ms_WeightTable[2][34].
		for (int item = 0; item < itemCount; item++)
		{
			for (int zone = 0; zone < GetZoneCount(); zone++)
			{
				ms_WeightTable[zone][item] = GameTuning.PatternTable[item][zone];
			}
		}
	}

	private void InitializeCellCollection()
	{
		GameDataStorage.BinaryState.header = new CellCollection();
	}

	/// <summary>
	/// Builds 19 score entries from PatternTable rows 90 to 108, then overwrites the entries named
	/// by the tile kinds.
	/// </summary>
	private void InitializeScoreTable()
	{
		GameTuning.ScoreTable = new int[19];
		ms_ZoneInverted = new bool[19];
		for (int i = 0; i < GameTuning.ScoreTable.Length; i++)
		{
			// Score entry i reads pattern row i + 90.
			int row = i + 90;
			for (int zone = 0; zone < GameTuning.PatternTable[row].Length; zone++)
			{
				int value = GameTuning.PatternTable[row][zone];
				// Only the first nonzero value in zone order sets the entry; later zones are
				// ignored once it is nonzero.
				if (value != 0 && GameTuning.ScoreTable[i] == 0)
				{
					// Negative value: the entry is |value| times the truncated product; e.g. -3
					// with cost times speed 12.5 gives 3 * 12 = 36.
					if (value < 0)
					{
						GameTuning.ScoreTable[i] = Math.Abs(value) * (int)(GameTuning.GetDisplayCost(zone, (StatKind)1) * GameTuning.EnemySpeed);
						ms_ZoneInverted[i] = true;
					}
					else
					{
						GameTuning.ScoreTable[i] = (int)(GameTuning.GetDisplayCost(zone, (StatKind)1) * GameTuning.EnemyFireRate);
						ms_ZoneInverted[i] = false;
					}
				}
			}
		}
		// Requires TileKinds to have no more entries than zones, since i is also the zone passed
		// to GetZoneRange, and each tier index must fall in 0 to 18.
		for (int i = 0; i < GameTuning.TileKinds.Length; i++)
		{
			int tierIndex = AppearanceGenerator.ToTierIndex(GameTuning.TileKinds[i]);
			GameTuning.ScoreTable[tierIndex] = (int)(GameTuning.GetDisplayCost(GetZoneRange(i, (AxisKind)0), (StatKind)1) * GameTuning.EnemySpeed);
		}
	}

	/// <summary>
	/// Fills m_ZoneRadii and stamps every tile's zone into its min value; GetZoneForDistance never
	/// returns 0, so this pass gives no tile zone 0.
	/// </summary>
	private void ComputeZoneLayout()
	{
		ItemData[][] grid = GetTileGrid();
		int centerX = MapWidth / 2;
		int centerY = MapHeight / 2;
		m_ZoneRadii = new int[GetZoneCount()];
		m_ZoneRadii[0] = 0;
		int radius = 0;
		for (int zone = 1; zone < GetZoneCount(); zone++)
		{
			// The percentage is applied to centerX in integer math before dividing; with centerX
			// 200 the radii run 8, 28, 54, 74 for zones 1 to 4.
			radius += (int)(centerX * m_ZonePercentages[zone] / 100f);
			m_ZoneRadii[zone] = radius;
		}
		for (int x = 0; x < MapWidth; x++)
		{
			for (int y = 0; y < MapHeight; y++)
			{
				int distance = (int)Math.Sqrt((x - centerX) * (x - centerX) + (y - centerY) * (y - centerY));
				// Distance is truncated to whole tiles, so a tile 7.9 tiles out counts as 7.
				int zone = GetZoneForDistance(distance);
				grid[x][y].SetMinValue((byte)zone);
			}
		}
	}

	/// <summary>
	/// Lays walls only inside the outer band; RoomPlacer.occupancy must already be allocated.
	/// </summary>
	private void BuildBorderWalls()
	{
		ItemData[][] grid = GetTileGrid();
		for (int x = m_BankWidth; x < MapWidth - m_BankWidth; x++)
		{
			for (int y = m_BankHeight; y < MapHeight - m_BankHeight; y++)
			{
				// A tile joins the wall when it lies within m_BankSize + 1 tiles of any inner edge
				// of the outer band.
				if (x >= m_BankWidth && x <= m_BankWidth + m_BankSize
				    || x >= MapWidth - m_BankWidth - m_BankSize && x <= MapWidth - m_BankWidth
				    || y >= m_BankHeight && y <= m_BankHeight + m_BankSize
				    || y >= MapWidth - m_BankHeight - m_BankSize && y <= MapWidth - m_BankHeight)
				{
					// The outermost line of the wall band becomes electric blocks, the rest
					// Dungeon blocks.
					if (x == m_BankWidth || x == MapWidth - m_BankWidth - 1 || y == m_BankHeight || y == MapWidth - m_BankHeight - 1)
					{
						grid[x][y].SetSlot(BlockType.ElectricBlock01);
					}
					else
					{
						grid[x][y].SetSlot(BlockType.Dungeon_Default_1);
					}
					// Marking occupancy keeps later placers off the wall, and ResetTileState
					// clears per-tile decoration state.
					RoomPlacer.occupancy[x][y] = 1;
					ResetTileState(x, y);
				}
			}
		}
	}

	/// <summary>
	/// Measured only on the first call; later calls reuse m_StairsDepth.
	/// </summary>
	public void PlaceExitStairs()
	{
		if (m_StairsDepth == 0)
		{
			ItemData[][] grid = GetTileGrid();
			Point tile = CenterTile;
			int depth = 0;
			// Walks left from the centre with no bound, relying on a zone 2 tile lying on that
			// row; with zone 1 radius 8 it stops at depth 8, giving a ring radius of 9.
			do
			{
				depth++;
			} while (grid[tile.X - depth][tile.Y].GetMinValue() != 2);
			m_StairsDepth = depth + 1;
		}
		// The ring is filled with Earth_Default_1 tiles.
		PlaceTileRing(m_StairsDepth, BlockType.Earth_Default_1);
	}

	/// <summary>
	/// Radius is 3.2 zone widths in tiles; with MapWidth 400 the zone width is 200 / 11 = 18 and
	/// the radius 57.
	/// </summary>
	public void PlaceOuterPortal()
	{
		int halfWidth = MapWidth / 2;
		int zoneWidth = halfWidth / GetZoneCount();
		int radius = (int)(3.2f * zoneWidth);
		PlaceTileRing(radius, BlockType.BuildColorPurple);
	}

	/// <summary>
	/// tileRadius must be at least 1, so that TileSize / radius stays within asin's domain.
	/// </summary>
	private void PlaceTileRing(int tileRadius, BlockType blockType)
	{
		float radius = tileRadius * TileSize;
		// asin(TileSize / radius) is the angle spanning about one tile at this radius, so
		// neighbouring points land roughly one tile apart.
		double step = Math.Asin(TileSize / radius);
		double angle = 0d;
		while (angle < Math.PI * 2)
		{
			Vector2 position = GetMapCenter() + new Vector2(
				radius * (float)Math.Cos(angle),
				radius * (float)Math.Sin(angle));
			Point tile = ToTileCoordinate(new Point((int)position.X, (int)position.Y));
			int size = 4;
			// Size 4 fills a 5 by 5 square around each point, skipping zone 0 tiles.
			FillCircleWithTile(tile.X, tile.Y, size, blockType);
			angle += step;
		}
	}

	/// <summary>
	/// Returns the first zone whose outer radius exceeds the distance, starting at zone 1.
	/// </summary>
	private int GetZoneForDistance(int distance)
	{
		for (int zone = 1; zone < m_ZoneRadii.Length; zone++)
		{
			if (m_ZoneRadii[zone] > distance)
				return zone;
		}
		// Distances past every radius go to the last zone.
		return m_ZoneRadii.Length - 1;
	}

	/// <summary>
	/// Turns random solid tiles in zones 0 to 4 inside the walls into electric blocks, with short
	/// horizontal runs.
	/// </summary>
	private void ScatterElectricBlocks()
	{
		ItemData[][] grid = GetTileGrid();
		// Seed times 3 is shared with other passes; each builds its own Random, so each pass
		// repeats exactly for a given seed.
		Random random = new Random(GameTuning.ParseSeed() * 3);
		for (int x = m_BankWidth + m_BankSize; x < MapWidth - m_BankWidth - m_BankSize; x++)
		{
			for (int y = m_BankHeight + m_BankSize; y < MapHeight - m_BankHeight - m_BankSize; y++)
			{
				if (grid[x][y].GetSlot() != BlockType.None)
				{
					int zone = grid[x][y].GetMinValue();
					if (zone <= 4)
					{
						int roll = random.Next(10000);
						// Weights act as chances out of 10000: a weight of 150 for item 34 hits on
						// rolls 0 to 149, 1.5%; fallback 1 means no hit.
						byte pick = PickWeightedIndex(ms_WeightTable[zone], (GameTuning.ItemFlag)34, (GameTuning.ItemFlag)34, roll, 1);
						if (pick == 0)
						{
							grid[x][y].SetSlot(BlockType.ElectricBlock01);
							// The run reaches 0 to 2 tiles to each side, changing only solid
							// tiles.
							int spread = random.Next(0, 3);
							for (int offset = -spread; offset <= spread; offset++)
							{
								if (grid[x - offset][y].GetSlot() != BlockType.None)
								{
									grid[x - offset][y].SetSlot(BlockType.ElectricBlock01);
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Visits every empty tile in zones 0 to 4 and hands the handler a weighted pick from items
	/// first to last, or fallback when the roll passes the sum.
	/// </summary>
	private void ApplyToOpenTiles(int seedOffset, byte fallback, GameTuning.ItemFlag first, GameTuning.ItemFlag last, TileFillHandler handler)
	{
		ItemData[][] grid = GetTileGrid();
		Random random = new Random(GameTuning.ParseSeed() + seedOffset);
		for (int x = 0; x < MapWidth; x++)
		{
			for (int y = 0; y < MapHeight; y++)
			{
				if (grid[x][y].GetSlot() == BlockType.None)
				{
					int zone = grid[x][y].GetMinValue();
					if (zone <= 4)
					{
						int roll = random.Next(10000);
						// A fresh roll is drawn for every qualifying tile, so results depend on
						// scan order and seed offset.
						byte value = PickWeightedIndex(ms_WeightTable[zone], first, last, roll, fallback);
						handler(x, y, value);
					}
				}
			}
		}
	}

	/// <summary>
	/// Only tiles whose margin is still the default 8 from ResetTileState are considered.
	/// </summary>
	private void PlaceFloorDecorations()
	{
		ItemData[][] grid = GetTileGrid();
		Random random = new Random(GameTuning.ParseSeed() * 3);
		for (int x = m_BankWidth + m_BankSize; x < MapWidth - m_BankWidth - m_BankSize; x++)
		{
			for (int y = m_BankHeight + m_BankSize; y < MapHeight - m_BankHeight - m_BankSize; y++)
			{
				// Both conditions keep decorations on empty tiles that have not been decorated
				// yet.
				if (grid[x][y].GetMargin() == 8 && grid[x][y].GetSlot() == BlockType.None)
				{
					int zone = grid[x][y].GetMinValue();
					if (zone <= 4)
					{
						int roll = random.Next(10000);
						// Items 20 to 27 give decorations 0 to 7; fallback 8 writes the default
						// margin back unchanged.
						byte decoration = PickWeightedIndex(ms_WeightTable[zone], (GameTuning.ItemFlag)20, (GameTuning.ItemFlag)27, roll, 8);
						// Decorations 0 to 3 must sit on ground, so they move down to the tile
						// above the first solid tile below.
						bool onGround = decoration <= 3;
						int targetX = x;
						int targetY = y;
						if (onGround)
						{
							// Leaves targetY on the first solid tile that has an empty tile above
							// it.
							ScanDownToEdge(targetX, ref targetY);
							// Skipped when the ground lies on a chunk row boundary, so the
							// decoration never sits in the chunk above.
							if (targetY % GridLayout.RowCount == 0)
							{
								continue;
							}
							// Steps back up to the empty tile resting on the ground.
							targetY--;
						}
						grid[targetX][targetY].SetMargin(decoration);
					}
				}
			}
		}
	}

	/// <summary>
	/// Every empty tile in zones 0 to 4 inside the one-tile edge gets a behaviour pick from items
	/// 28 to 33, or 58 when the roll misses.
	/// </summary>
	private void AssignTileBehaviors()
	{
		ItemData[][] grid = GetTileGrid();
		Random random = new Random(GameTuning.ParseSeed() * 3);
		for (int x = 1; x < MapWidth - 1; x++)
		{
			for (int y = 1; y < MapHeight - 1; y++)
			{
				if (grid[x][y].GetSlot() == BlockType.None)
				{
					int zone = grid[x][y].GetMinValue();
					if (zone <= 4)
					{
						int roll = random.Next(10000);
						// Picks 0 to 5 are behaviour codes; 58 matches the default sheet column
						// set by ResetTileState.
						byte behavior = PickWeightedIndex(ms_WeightTable[zone], (GameTuning.ItemFlag)28, (GameTuning.ItemFlag)33, roll, 58);
						// Runs before the column is written because ClearCircle resets columns 0
						// to 3 on the tiles it clears, which would otherwise wipe this tile's own
						// pick.
						ProcessTileBehavior((TileBehavior)behavior, x, y, random);
						// A behaviour column other than 58 keeps SetWidthIfDefault from touching
						// the tile later.
						grid[x][y].SetSheetColumn(behavior);
					}
				}
			}
		}
	}

	/// <summary>
	/// Needs ReachableTiles from CountReachableTiles; places one marker in each of zones 2 to 4 and
	/// leaves markers 0 and 1 at Point.Zero.
	/// </summary>
	private void PlaceZoneMarkers()
	{
		ItemData[][] grid = GetTileGrid();
		Random random = new Random(GameTuning.ParseSeed());
		Point[] markers = new Point[GetZoneCount()];
		markers[0] = Point.Zero;
		markers[1] = Point.Zero;
		for (int zone = 2; zone < 5; zone++)
		{
			int outerRadius = m_ZoneRadii[zone];
			int innerRadius = m_ZoneRadii[zone - 1];
			// The radius is drawn from the band's midpoint up to a fifth short of its outer edge;
			// with inner 28 and outer 54 it is 41 to 48.
			int minRadius = (outerRadius + innerRadius) / 2;
			int maxRadius = outerRadius - (outerRadius - innerRadius) / 5;
			if (zone == GetZoneCount() - 1)
			{
				minRadius += 100;
				maxRadius += 150;
			}
			int radius = random.Next(minRadius, maxRadius);
			// Zone 2 starts within a quarter turn centred on angle 0, from -π/4 to π/4; other
			// zones may start anywhere on the circle.
			double arc = zone == 2 ? Math.PI / 2 : Math.PI * 2;
			double startAngle = arc * (random.Next(0, 360) / 360f);
			startAngle = zone == 2 ? startAngle - Math.PI / 4 : startAngle;
			int searchRadius = radius;
			Point tile = default(Point);
			bool found = false;
			while (!found)
			{
				// The search radius is in tiles here, so this step moves about one tile around the
				// circle.
				double step = Math.Asin(1f / searchRadius);
				for (double angle = startAngle; angle < startAngle + Math.PI * 2; angle += step)
				{
					Vector2 position = GetMapCenter() + new Vector2(
						TileSize * searchRadius * (float)Math.Cos(angle),
						TileSize * searchRadius * (float)Math.Sin(angle));
					tile = ToTileCoordinate(new Point((int)position.X, (int)position.Y));
					// Zone 4 takes the first point; other zones need an empty, reachable tile
					// standing on solid ground inside the outer band.
					if (zone == 4 || IsInteriorOpenTile(tile.X, tile.Y) && ReachableTiles[tile.X][tile.Y])
					{
						found = true;
						break;
					}
				}
				// A full circle without a match widens the search by one tile and tries again.
				if (!found)
				{
					searchRadius++;
				}
			}
			// Zones 2, 3 and 4 write sheet rows 18, 19 and 20.
			grid[tile.X][tile.Y].SetSheetRow((byte)(18 + zone - 2));
			markers[zone] = new Point(tile.X, tile.Y);
		}
		// Markers are passed to GardenLevel only after its reset.
		GardenLevel.Reset();
		GardenLevel.SetMarkers(markers);
	}

	/// <summary>
	/// Needs ReachableTiles; puts at most one sheet-row 1 marker in each selected chunk.
	/// </summary>
	private void PlaceShapeMarkers()
	{
		ItemData[][] grid = GetTileGrid();
		// Chunks are sampled every ShapeKinds columns starting at ShapeKinds, and every
		// ShapeLevels rows from 0.
		for (int gridX = GameTuning.ShapeKinds; gridX < GridLayout.GridRowCount; gridX += GameTuning.ShapeKinds)
		{
			for (int gridY = 0; gridY < GridLayout.CellsPerGrid; gridY += GameTuning.ShapeLevels)
			{
				Point origin = new Point(gridX * GridLayout.ColumnCount, gridY * GridLayout.RowCount);
				for (int i = 0; i < GridLayout.ColumnCount; i++)
				{
					for (int j = 0; j < GridLayout.RowCount; j++)
					{
						Point tile = new Point(origin.X + i, origin.Y + j);
						int zone = grid[tile.X][tile.Y].GetMinValue();
						// The tile must be in zone 2 to 4, reachable and still fully default, so
						// it lands on untouched open floor.
						if (zone <= 4 && zone > 1 && ReachableTiles[tile.X][tile.Y] && IsFreeOpenTile(tile))
						{
							grid[tile.X][tile.Y].SetSheetRow(1);
							// Setting both counters to their limits and breaking ends both loops
							// after the first hit.
							i = GridLayout.ColumnCount;
							j = GridLayout.RowCount;
							break;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Places one platform two zone widths right of the centre with radius 300.
	/// </summary>
	private void PlaceCircularPlatforms(bool skipRings)
	{
		PlaceCircularPlatform(2, 300, skipRings);
	}

	private void PlaceExtraPlatforms(bool skipRings)
	{
	}

	/// <summary>
	/// Zone width here is in pixels; with MapWidth 400 it is 12000 / 11 = 1090, so zone step 2 puts
	/// the platform 2180 pixels right of centre.
	/// </summary>
	private void PlaceCircularPlatform(int zoneStep, int radius, bool skipRings)
	{
		int halfWidth = MapWidth * TileSize / 2;
		int zoneWidth = halfWidth / GetZoneCount();
		Point position = new Point((int)GetMapCenter().X + zoneStep * zoneWidth, (int)GetMapCenter().Y);
		Point tile = ToTileCoordinate(position);
		CreateCircularPlatform(tile.X, tile.Y, radius, skipRings);
	}

	/// <summary>
	/// The tile must lie at least radius pixels from the map centre, or asin gets an argument above
	/// 1.
	/// </summary>
	private void CreateCircularPlatform(int x, int y, int radius, bool skipRings)
	{
		CircularMotionData platform = new CircularMotionData();
		Vector2 position = new Vector2(TileSize * x, TileSize * y);
		float distance = (float)Math.Sqrt(
			(position.X - GetMapCenter().X) * (position.X - GetMapCenter().X) +
			(position.Y - GetMapCenter().Y) * (position.Y - GetMapCenter().Y));
		// With distance 2180 and radius 300 this is asin(0.1376), about 0.138 radians.
		float angle = (float)Math.Asin(radius / distance);
		platform.MotionParams = new PlatformBaseDataTypes.CircularPositionUpdaterParams(0d, angle, distance, (PlatformBaseDataTypes.ECircularPlatformType)1);
		// Bounds are in chunk cells, centred on the map centre's cell and one cell wider than the
		// orbit distance on each side.
		Point center = GridLayout.ToGridCell(new Point((int)GetMapCenter().X, (int)GetMapCenter().Y));
		Point extent = GridLayout.ToGridCell(new Point((int)distance, (int)distance));
		extent.X = extent.X + 1;
		extent.Y = extent.Y + 1;
		// Width and height are twice the extent, so the rectangle is symmetric around the centre
		// cell.
		platform.Bounds = new Rectangle(center.X - extent.X, center.Y - extent.Y, 2 * extent.X, 2 * extent.Y);
		platform.Payload = PlatformBase.ESectorType.foodAnimation;
		GameDataStorage.BinaryState.header.AddPanel(platform);
		// The restore path passes true, so a saved grid keeps its tiles while the panel is still
		// added to the header.
		if (!skipRings)
		{
			PlaceRingAtRadius(x, y, distance);
			PlaceRingAtRadius(x + 2, y, distance + 2 * TileSize);
		}
	}

	/// <summary>
	/// Picks decorations from items 35 to 51 for empty tiles in zones 0 to 4 at least three tiles
	/// from the edge.
	/// </summary>
	private void PlaceTileDecorations()
	{
		ItemData[][] grid = GetTileGrid();
		Random random = new Random(GameTuning.ParseSeed() * 3);
		for (int x = 3; x < MapWidth - 3; x++)
		{
			for (int y = 3; y < MapHeight - 3; y++)
			{
				if (grid[x][y].GetSlot() == BlockType.None)
				{
					int zone = grid[x][y].GetMinValue();
					if (zone <= 4)
					{
						int roll = random.Next(10000);
						byte pick = PickWeightedIndex(ms_WeightTable[zone], (GameTuning.ItemFlag)35, (GameTuning.ItemFlag)51, roll, 58);
						// Picks 0 to 16 map to decorations 6 to 22; the miss value 58 is kept as
						// is and matches no case.
						byte decoration = pick == 58 ? (byte)58 : (byte)(6 + pick);
						switch (decoration)
						{
							case 6:
							case 7:
							case 8:
							case 9:
								// Each group of four holds one variant per direction; the helper
								// keeps the tile unchanged when no neighbour qualifies.
								if (PickNeighborDirection(random, ref decoration, 6, 9, x, y))
									grid[x][y].SetSheetColumn(decoration);
								break;
							case 10:
							case 11:
							case 12:
							case 13:
								if (PickNeighborDirection(random, ref decoration, 10, 13, x, y))
									grid[x][y].SetSheetColumn(decoration);
								break;
							case 14:
							case 15:
							case 16:
							case 17:
								if (PickNeighborDirection(random, ref decoration, 14, 17, x, y))
									grid[x][y].SetSheetColumn(decoration);
								break;
							case 18:
							case 19:
							case 20:
							case 21:
								// This group also needs the tile itself not to be an overhang.
								if (!IsOverhang(x, y) && PickNeighborDirection(random, ref decoration, 18, 21, x, y))
									grid[x][y].SetSheetColumn(decoration);
								break;
							case 22:
								// Decoration 22 becomes a wall behaviour only outside the outer
								// band test.
								bool outside = x < m_BankWidth || x > MapWidth - m_BankWidth || y < m_BankHeight || y > MapHeight - m_BankHeight;
								if (!outside && PickWallBehavior(random, ref decoration, x, y))
									grid[x][y].SetSheetColumn(decoration);
								break;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Candidates are 22 for a solid tile above, 24 below, 25 left and 23 right; returns false with
	/// behavior unchanged when none is solid.
	/// </summary>
	private bool PickWallBehavior(Random random, ref byte behavior, int x, int y)
	{
		ItemData[][] grid = GetTileGrid();
		TileBehavior[] candidates = new TileBehavior[4];
		int count = 0;
		if (grid[x][y - 1].GetSlot() != BlockType.None)
		{
			candidates[count++] = (TileBehavior)22;
		}
		if (grid[x][y + 1].GetSlot() != BlockType.None)
		{
			candidates[count++] = (TileBehavior)24;
		}
		if (grid[x - 1][y].GetSlot() != BlockType.None)
		{
			candidates[count++] = (TileBehavior)25;
		}
		if (grid[x + 1][y].GetSlot() != BlockType.None)
		{
			candidates[count++] = (TileBehavior)23;
		}
		// One candidate is drawn at random, then its length is fitted by ScaleWallBehavior.
		if (count != 0)
		{
			behavior = (byte)candidates[random.Next(0, count)];
			return ScaleWallBehavior(ref grid[x][y], x, y, ref behavior);
		}
		return false;
	}

	/// <summary>
	/// Length grows with the tile's level: 2 + (int)(9 * (level - 19) / 20).
	/// </summary>
	private bool ScaleWallBehavior(ref ItemData tile, int x, int y, ref byte behavior)
	{
		int maxExtra = 9;
		// Level 30 gives 11 / 20 = 0.55, so 4 extra tiles and a length of 6; level 20 gives length
		// 2 and level 40 gives 11.
		float level = (float)(tile.GetMaxValue() - MinTileValue + 1) / (float)TileValueRange;
		int length = 2 + (int)(maxExtra * level);
		if (FitBehaviorLength(x, y, ref length, (TileBehavior)behavior))
		{
			// Each extra tile adds 4 to the code, so behaviour 22 with length 6 becomes 38.
			behavior = (byte)(behavior + (byte)(4 * (length - 2)));
			return true;
		}
		return false;
	}

	/// <summary>
	/// Clamps the length to the tiles left in the chunk on the side facing away from the solid
	/// neighbour, then requires a solid tile length - 1 steps that way.
	/// </summary>
	private bool FitBehaviorLength(int x, int y, ref int length, TileBehavior behavior)
	{
		ItemData[][] grid = GetTileGrid();
		Point chunk = GridLayout.ToGridCell(new Point(x * TileSize, y * TileSize));
		Point chunkPosition = GridLayout.GetCellOrigin(chunk);
		Point chunkTile = ToTileCoordinate(chunkPosition);
		// Offset of the tile within its chunk, in tiles.
		Point offset = new Point(x - chunkTile.X, y - chunkTile.Y);
		switch (behavior)
		{
			// Solid above, so the bar extends downward; with offset.Y 7 in a 10-row chunk the
			// length is clamped to 3.
			case (TileBehavior)22:
				ClampTo(ref length, GridLayout.RowCount - offset.Y);
				return length >= 2 && grid[x][y - 1 + length].GetSlot() != BlockType.None;
			case (TileBehavior)23:
				ClampTo(ref length, offset.X);
				return length >= 2 && grid[x + 1 - length][y].GetSlot() != BlockType.None;
			case (TileBehavior)24:
				ClampTo(ref length, offset.Y);
				return length >= 2 && grid[x][y + 1 - length].GetSlot() != BlockType.None;
			case (TileBehavior)25:
				ClampTo(ref length, GridLayout.ColumnCount - offset.X);
				return length >= 2 && grid[x - 1 + length][y].GetSlot() != BlockType.None;
			default:
				return false;
		}
	}

	/// <summary>
	/// Lowers value to limit when limit is smaller; it never raises it.
	/// </summary>
	private void ClampTo(ref int value, int limit)
	{
		if (limit < value)
		{
			value = limit;
		}
	}

	/// <summary>
	/// Direction codes run clockwise: 0 up, 1 right, 2 down, 3 left; neighbours that are overhangs
	/// do not count.
	/// </summary>
	private bool PickNeighborDirection(Random random, ref byte value, byte first, byte last, int x, int y)
	{
		ItemData[][] grid = GetTileGrid();
		int[] directions = new int[4];
		int count = 0;
		if (grid[x][y - 1].GetSlot() != BlockType.None && !IsOverhang(x, y - 1))
		{
			directions[count++] = 0;
		}
		if (grid[x][y + 1].GetSlot() != BlockType.None && !IsOverhang(x, y + 1))
		{
			directions[count++] = 2;
		}
		if (grid[x - 1][y].GetSlot() != BlockType.None && !IsOverhang(x - 1, y))
		{
			directions[count++] = 3;
		}
		if (grid[x + 1][y].GetSlot() != BlockType.None && !IsOverhang(x + 1, y))
		{
			directions[count++] = 1;
		}
		// The result is first plus the chosen code, e.g. 10 plus 2 gives 12 for a solid tile
		// below.
		if (count != 0)
		{
			value = (byte)(first + directions[random.Next(0, count)]);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Codes 0 to 4 carve space; other codes change no tiles.
	/// </summary>
	public void ProcessTileBehavior(TileBehavior behavior, int x, int y, Random random)
	{
		switch (behavior)
		{
			case (TileBehavior)0:
			case (TileBehavior)1:
			case (TileBehavior)2:
			case (TileBehavior)3:
				// Nine in ten tiles clear a 3 by 3 square without marking occupancy.
				if (random.Next(10) != 0)
				{
					ClearCircle(x, y, 3, false);
				}
				break;
			// Carves a line of single tiles from the tile toward the target given by
			// ComputeItemOffset.
			case (TileBehavior)4:
			{
				Vector2 start = new Vector2(x * TileSize, y * TileSize);
				Vector2 target;
				SharedUtilities.ComputeItemOffset(ref GameDataStorage.BinaryState.tiles[x][y], x, y, start, out target);
				Vector2 direction = target - start;
				float length = direction.Length();
				direction.Normalize();
				direction *= TileSize;
				// The loop is inclusive, so a target 3.5 tiles away yields steps 3 and four
				// cleared points.
				int steps = (int)(length / TileSize);
				Point position = new Point((int)start.X, (int)start.Y);
				// Each point is cleared with a nine in ten chance; the direction is truncated to
				// whole pixels before each move.
				for (int step = 0; step <= steps; step++)
				{
					Point tile = ToTileCoordinate(position);
					if (random.Next(10) != 0)
					{
						ClearCircle(tile.X, tile.Y, 1, false);
					}
					position.X = position.X + (int)direction.X;
					position.Y = position.Y + (int)direction.Y;
				}
				break;
			}
		}
	}

	/// <summary>
	/// Clears 5 by 5 squares spaced about one tile apart around the map centre at the given pixel
	/// radius and marks them occupied.
	/// </summary>
	public void PlaceRingAtRadius(int x, int y, float radius)
	{
		// radius must be at least TileSize for asin to get a valid argument.
		double step = Math.Asin(TileSize / radius);
		double angle = 0d;
		while (angle < Math.PI * 2)
		{
			Vector2 position = GetMapCenter() + new Vector2(
				radius * (float)Math.Cos(angle),
				radius * (float)Math.Sin(angle));
			Point tile = ToTileCoordinate(new Point((int)position.X, (int)position.Y));
			bool markOccupied = true;
			ClearCircle(tile.X, tile.Y, 4, markOccupied);
			angle += step;
		}
	}

	/// <summary>
	/// No bounds checks: the block spans columns x - 1 to x + 49 and rows y - 1 to y + 4, which
	/// must lie inside the grid.
	/// </summary>
	private void CarveStartPlatform(int x, int y)
	{
		ItemData[][] grid = GetTileGrid();
		// 3000 / 60 + 1 gives 51 columns at the default tile size.
		int width = 3000 / TileSize + 1;
		int height = 4;
		for (int dx = -1; dx < width - 1; dx++)
		{
			for (int dy = -1; dy < height; dy++)
			{
				grid[x + dx][y + dy].SetSlot(BlockType.Dungeon_Default_1);
			}
		}
		// A six-tile Ruins strip is laid under the block's left end.
		for (int dx = -1; dx <= 4; dx++)
		{
			grid[x + dx][y + 4].SetSlot(BlockType.Ruins_Default_1);
		}
	}

	/// <summary>
	/// Each cell clears its 3 by 3 neighbourhood, so the opening reaches one tile past the
	/// rectangle; cell (0, 0) is skipped.
	/// </summary>
	private void CarveRoom(int x, int y, int width, int height)
	{
		bool markOccupied = true;
		for (int i = 0; i < width; i++)
		{
			for (int j = 0; j < height; j++)
			{
				// Skipping the corner cell leaves the tile up-left of the rectangle in place
				// unless a neighbouring clear reaches it.
				if (i != 0 || j != 0)
				{
					ClearCircle(x + i, y + j, 1, markOccupied);
				}
			}
		}
		// Three openings below the bottom edge near the right side, and three on row y + 3 from
		// the left edge.
		ClearCircle(x + width - 3, y + height, 1, markOccupied);
		ClearCircle(x + width - 4, y + height, 1, markOccupied);
		ClearCircle(x + width - 5, y + height, 1, markOccupied);
		ClearCircle(x, y + 3, 1, markOccupied);
		ClearCircle(x + 1, y + 3, 1, markOccupied);
		ClearCircle(x + 2, y + 3, 1, markOccupied);
		// Tags the left tile of row y + 3 with sheet row 9.
		GetTileGrid()[x][y + 3].SetSheetRow(9);
	}

	/// <summary>
	/// Clears a square of side 2 * (size / 2) + 1 clipped to the grid: size 1 clears one tile, size
	/// 3 a 3 by 3 square, size 4 a 5 by 5 square.
	/// </summary>
	public void ClearCircle(int x, int y, int size, bool markOccupied)
	{
		ItemData[][] grid = GetTileGrid();
		// Integer halving makes odd and even sizes one apart give the same square, e.g. 4 and 5.
		int half = size / 2;
		for (int i = x - half; i <= x + half; i++)
		{
			if (i >= 0 && i < GameDataStorage.BinaryState.width)
			{
				for (int j = y - half; j <= y + half; j++)
				{
					if (j >= 0 && j < GameDataStorage.BinaryState.height)
					{
						grid[i][j].SetSlot(BlockType.None);
						if (markOccupied)
						{
							RoomPlacer.occupancy[i][j] = 1;
						}
						// Columns 0 to 3 are carving behaviours from AssignTileBehaviors; they
						// reset to the default 58.
						if (grid[i][j].GetSheetColumn() >= 0 && grid[i][j].GetSheetColumn() <= 3)
						{
							grid[i][j].SetSheetColumn(58);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Same square shape as ClearCircle; zone 0 tiles keep their slot.
	/// </summary>
	public void FillCircleWithTile(int x, int y, int size, BlockType blockType)
	{
		ItemData[][] grid = GetTileGrid();
		int half = size / 2;
		for (int i = x - half; i <= x + half; i++)
		{
			if (i >= 0 && i < GameDataStorage.BinaryState.width)
			{
				for (int j = y - half; j <= y + half; j++)
				{
					// Every filled tile is marked occupied and reset, so RoomPlacer.occupancy must
					// exist.
					if (j >= 0 && j < GameDataStorage.BinaryState.height && grid[i][j].GetMinValue() != 0)
					{
						grid[i][j].SetSlot(blockType);
						RoomPlacer.occupancy[i][j] = 1;
						ResetTileState(i, j);
					}
				}
			}
		}
	}

	/// <summary>
	/// Writes the defaults that IsFreeOpenTile and SetWidthIfDefault test for: width and height 10,
	/// margin 8, sheet column 58.
	/// </summary>
	public static void ResetTileState(int x, int y)
	{
		ItemData[][] grid = GetTileGrid();
		grid[x][y].SetWidth(10);
		grid[x][y].SetHeight(10);
		grid[x][y].SetMargin(8);
		grid[x][y].SetSheetColumn(58);
		ClearNeighborMarks(x, y);
	}

	/// <summary>
	/// Touches the full 3 by 3 block with no bounds checks, so x and y must be at least one tile
	/// from every grid edge.
	/// </summary>
	public static void ClearNeighborMarks(int x, int y)
	{
		ItemData[][] grid = GetTileGrid();
		for (int dx = -1; dx <= 1; dx++)
		{
			for (int dy = -1; dy <= 1; dy++)
			{
				int column = grid[x + dx][y + dy].GetSheetColumn();
				// Columns 14 to 21 are two of the four-direction groups from PlaceTileDecorations;
				// they reset to 58.
				if (column >= 14 && column <= 21)
				{
					grid[x + dx][y + dy].SetSheetColumn(58);
				}
			}
		}
	}

	/// <summary>
	/// Flood fill from the centre tile over 4-connected tiles with an empty slot. The result is
	/// stored in ReachableTiles and the count in trailer, which GenerateLevel compares to 1% of the
	/// map.
	/// </summary>
	private void CountReachableTiles()
	{
		ItemData[][] grid = GetTileGrid();
		Point start = CenterTile;
		int offset = 0;
		// Looks up to 99 tiles right of centre for sheet row 52 and starts from the farthest
		// match, or the centre when none is found.
		for (int distance = 0; distance < 100; distance++)
		{
			if (grid[start.X + distance][start.Y].GetSheetRow() == 52)
			{
				offset = distance;
			}
		}
		start.X = start.X + offset;
		// Allocated fresh on each call, so results from an earlier attempt do not leak in.
		ReachableTiles = new bool[MapWidth][];
		for (int x = 0; x < MapWidth; x++)
		{
			ReachableTiles[x] = new bool[MapHeight];
			for (int y = 0; y < MapHeight; y++)
			{
				ReachableTiles[x][y] = false;
			}
		}
		List<Point> queue = new List<Point>();
		// The start tile is marked reachable even when it is solid.
		ReachableTiles[start.X][start.Y] = true;
		queue.Add(start);
		while (queue.Count != 0)
		{
			// Removing from the front makes the list a FIFO queue, giving a breadth-first fill.
			Point current = queue[0];
			queue.RemoveAt(0);
			EnqueueNeighbors(current, queue);
		}
		int count = 0;
		for (int x = 0; x < MapWidth; x++)
		{
			for (int y = 0; y < MapHeight; y++)
			{
				if (ReachableTiles[x][y])
				{
					count++;
				}
			}
		}
		GameDataStorage.BinaryState.trailer = count;
	}

	/// <summary>
	/// Visits the four edge neighbours in order up, right, down, left.
	/// </summary>
	private void EnqueueNeighbors(Point tile, List<Point> queue)
	{
		TryEnqueue(new Point(tile.X, tile.Y - 1), queue);
		TryEnqueue(new Point(tile.X + 1, tile.Y), queue);
		TryEnqueue(new Point(tile.X, tile.Y + 1), queue);
		TryEnqueue(new Point(tile.X - 1, tile.Y), queue);
	}

	/// <summary>
	/// Rejects tiles outside the map, already marked or solid.
	/// </summary>
	private void TryEnqueue(Point tile, List<Point> queue)
	{
		if (tile.X < 0 || tile.X >= MapWidth)
		{
			return;
		}
		if (tile.Y < 0 || tile.Y >= MapHeight)
		{
			return;
		}
		if (ReachableTiles[tile.X][tile.Y])
		{
			return;
		}
		if (GetTileGrid()[tile.X][tile.Y].GetSlot() != BlockType.None)
		{
			return;
		}
		// Marked before enqueuing so each tile enters the queue at most once.
		ReachableTiles[tile.X][tile.Y] = true;
		queue.Add(tile);
	}

	/// <summary>
	/// Walks weights first to last, adding only positive ones, and returns the offset of the first
	/// whose running sum exceeds roll; fallback when roll reaches the total.
	/// </summary>
	public static byte PickWeightedIndex(int[] weights, GameTuning.ItemFlag first, GameTuning.ItemFlag last, int roll, byte fallback)
	{
		int sum = 0;
		// With weights 0, 300, 0, 200 from first on, roll 250 returns 1, roll 400 returns 3 and
		// roll 600 returns fallback.
		for (int i = (int)first; i <= (int)last; i++)
		{
			if (weights[i] > 0)
			{
				sum += weights[i];
				if (roll < sum)
				{
					return (byte)(i - (int)first);
				}
			}
		}
		return fallback;
	}

	/// <summary>
	/// Returns the offset of the first strictly largest weight; with no positive weight it returns
	/// 0.
	/// </summary>
	public byte PickMaxIndex(int[] weights, GameTuning.ItemFlag first, GameTuning.ItemFlag last)
	{
		int maxWeight = 0;
		int maxIndex = (int)first;
		for (int i = (int)first; i <= (int)last; i++)
		{
			// Strict comparison keeps the earlier index on ties.
			if (weights[i] > maxWeight)
			{
				maxWeight = weights[i];
				maxIndex = i;
			}
		}
		return (byte)(maxIndex - (int)first);
	}

	/// <summary>
	/// Needs the weight table; it is rebuilt here when null, which the restore path relies on.
	/// </summary>
	private void ComputeZoneRanges()
	{
		// On the restore path no earlier pass has built the table, so it is built here.
		if (GetWeightTable() == null)
		{
			BuildWeightTable();
		}
		int zoneCount = GetZoneCount();
		ms_ZoneRanges = new int[zoneCount][];
		for (int zone = 0; zone < zoneCount; zone++)
		{
			ms_ZoneRanges[zone] = new int[2];
			for (int axis = 0; axis < 2; axis++)
			{
				switch ((AxisKind)axis)
				{
					case (AxisKind)0:
						// Axis ranges match the item ranges that ApplyToOpenTiles uses for width
						// (0 to 9) and height (10 to 19).
						ms_ZoneRanges[zone][axis] = PickMaxIndex(ms_WeightTable[zone], (GameTuning.ItemFlag)0, (GameTuning.ItemFlag)9);
						break;
					case (AxisKind)1:
						ms_ZoneRanges[zone][axis] = PickMaxIndex(ms_WeightTable[zone], (GameTuning.ItemFlag)10, (GameTuning.ItemFlag)19);
						break;
				}
			}
		}
	}

	private void ComputeZoneItems()
	{
		CollectZoneItems();
		ComputeZoneCounts();
	}

	/// <summary>
	/// Enemy patterns map to item flags 56 onward and pattern rows 56 + i.
	/// </summary>
	private void CollectZoneItems()
	{
		ms_ZoneItems = new List<GameTuning.ItemFlag>[GetZoneCount()];
		for (int zone = 0; zone < ms_ZoneItems.Length; zone++)
		{
			ms_ZoneItems[zone] = new List<GameTuning.ItemFlag>();
		}
		ms_ZoneIndices = new int[GameTuning.EnemyPattern.Length];
		for (int i = 0; i < GameTuning.EnemyPattern.Length; i++)
		{
			GameTuning.ItemFlag item = (GameTuning.ItemFlag)(56 + i);
			// Special items are chosen by the low-bit test alone, before any zone check.
			if (GameTuning.HasAllLowBits(GameTuning.EnemyPattern[i]))
			{
				ms_SpecialItems.Add(item);
			}
			int[] weights = GameTuning.PatternTable[56 + i];
			for (int zone = 0; zone < weights.Length; zone++)
			{
				// Only the first zone with a positive weight gets the item; later zones are not
				// checked.
				if (weights[zone] > 0)
				{
					ms_ZoneItems[zone].Add(item);
					ms_ZoneIndices[i] = zone;
					break;
				}
			}
		}
	}

	/// <summary>
	/// Only patterns with bit two set and bit one clear receive a count.
	/// </summary>
	private void ComputeZoneCounts()
	{
		ms_ZoneCounts = new int[GameTuning.EnemyPattern.Length];
		for (int i = 0; i < GameTuning.EnemyPattern.Length; i++)
		{
			if (GameTuning.HasBitTwo(GameTuning.EnemyPattern[i]) && !GameTuning.HasBitOne(GameTuning.EnemyPattern[i]))
			{
				int[] weights = GameTuning.PatternTable[56 + i];
				// Every negative weight overwrites the count, so the last negative zone wins; -3
				// in a zone with display cost 5 gives 15.
				for (int zone = 0; zone < weights.Length; zone++)
				{
					if (weights[zone] < 0)
					{
						ms_ZoneCounts[i] = -weights[zone] * GameTuning.GetDisplayCost(zone, (StatKind)1);
					}
				}
			}
		}
	}

	/// <summary>
	/// Valid only after ComputeZoneRanges has run.
	/// </summary>
	public static byte GetZoneRange(int zone, AxisKind axis)
	{
		return (byte)ms_ZoneRanges[zone][(int)axis];
	}

	/// <summary>
	/// Levels are drawn from 20 to 40 inclusive, since Random.Next excludes its upper bound.
	/// </summary>
	private void RandomizeTileValues()
	{
		ItemData[][] grid = GetTileGrid();
		Random random = new Random(GameTuning.ParseSeed());
		for (int x = 0; x < MapWidth; x++)
		{
			for (int y = 0; y < MapHeight; y++)
			{
				grid[x][y].SetMaxValue((byte)random.Next(MinTileValue, MaxTileValue + 1));
			}
		}
	}

	/// <summary>
	/// Every buffer cell starts from ItemData(0), matching InitializeTileGrid.
	/// </summary>
	private void InitializeBufferGrid()
	{
		m_BufferGrid = new ItemData[MapWidth][];
		for (int x = 0; x < MapWidth; x++)
		{
			m_BufferGrid[x] = new ItemData[MapHeight];
			for (int y = 0; y < MapHeight; y++)
			{
				m_BufferGrid[x][y] = new ItemData(0);
			}
		}
	}

	/// <summary>
	/// Largest grow plus smooth over all kinds; the current rows give 1, 1, 9, 2, 1 and -1, so 9
	/// steps.
	/// </summary>
	private int GetIterationCount()
	{
		int maxIterations = 0;
		for (int i = 0; i < m_CellularSettings.Length; i++)
		{
			int iterations = m_CellularSettings[i][0] + m_CellularSettings[i][1];
			if (iterations > maxIterations)
			{
				maxIterations = iterations;
			}
		}
		return maxIterations;
	}

	/// <summary>
	/// Interior tiles in zones 0 to 4 are processed; zone 2 stamps templates while others grow from
	/// random fill.
	/// </summary>
	private void RunCellularAutomaton(int iterations)
	{
		InitializeBufferGrid();
		BuildRoomChunks();
		Random random = new Random(GameTuning.ParseSeed());
		for (int step = 0; step < iterations; step++)
		{
			// The loading screen is presented once, at the sixth step.
			if (step == 5)
			{
				GetLoadingScreen().Present(StringTable.dsy(2071837414), StringTable.dsy(2071837185));
			}
			// Even steps write the shared tiles from the buffer, odd steps the reverse, so each
			// step reads the previous step's result.
			ItemData[][] target = step % 2 == 0 ? GameDataStorage.BinaryState.tiles : m_BufferGrid;
			ItemData[][] source = step % 2 == 0 ? m_BufferGrid : GameDataStorage.BinaryState.tiles;
			for (int x = 1; x < MapWidth - 1; x++)
			{
				for (int y = 1; y < MapHeight - 1; y++)
				{
					byte zone = GetTileValue(x, y);
					// Zones above 4 are never touched and keep their initial slots.
					if (zone <= 4)
					{
						int kind = (int)ZoneKinds[zone];
						int[] settings = m_CellularSettings[kind];
						int growSteps = settings[0];
						int smoothSteps = settings[1];
						int fillChance = settings[2];
						int neighborLimit = settings[3];
						// Step 0 seeds the map: template stamping for kind 0, a fill chance roll
						// for other kinds.
						if (step == 0)
						{
							// Kind 0 is the only kind at or below zero.
							if (kind <= 0)
							{
								ChunkData chunk = m_RoomChunks[kind];
								// Templates are laid on a grid aligned to their size, 7 by 7.
								bool isChunkOrigin = x % chunk.SizeX == 0 && y % chunk.SizeY == 0;
								if (isChunkOrigin)
								{
									int previousX = x - chunk.SizeX;
									int previousY = y - chunk.SizeY;
									// The diagonal predecessor chunk is also stamped when its
									// origin lies in another zone, filling zone tiles whose own
									// chunk origin falls outside the zone.
									if (previousX > 0 && previousY > 0 && GetTileValue(previousX, previousY) != zone)
									{
										StampRoomChunk(ref target, (ZoneKind)kind, ref random, previousX, previousY, zone);
									}
									StampRoomChunk(ref target, (ZoneKind)kind, ref random, x, y, zone);
								}
							}
							else
							{
								// Kind 2 fills about 32% of its tiles, kind 1 about 33%, kinds 3
								// and 5 none.
								int roll = random.Next(100);
								if (roll < fillChance)
								{
									target[x][y].SetSlot(BlockType.UndefinedBlock);
								}
							}
						}
						else if (step < growSteps)
						{
							// The count includes the tile itself, from 0 to 9; kind 2 needs at
							// least 4 for eight rounds and kind 3 at least 8 for one.
							int neighbors = CountSolidNeighbors(ref source, x, y);
							if (neighbors >= neighborLimit)
							{
								target[x][y].SetSlot(BlockType.UndefinedBlock);
							}
							else
							{
								target[x][y].SetSlot(BlockType.None);
							}
						}
						else if (step < growSteps + smoothSteps)
						{
							// Counts the three tiles in the row above in the source grid.
							int above = CountSolidAbove(ref source, x, y);
							if (above == 0)
							{
								target[x][y].SetSlot(BlockType.None);
							}
							else
							{
								target[x][y].SetSlot(source[x][y].GetSlot());
							}
						}
						else
						{
							// Kinds past their grow and smooth steps copy through, keeping the
							// state in both buffers.
							target[x][y].SetSlot(source[x][y].GetSlot());
						}
					}
				}
			}
		}
		// With an even step count the last write went to the buffer, so the slots are copied back;
		// the current 9 steps end on the shared tiles.
		if (iterations % 2 == 0)
		{
			for (int x = 1; x < MapWidth - 1; x++)
			{
				for (int y = 1; y < MapHeight - 1; y++)
				{
					GameDataStorage.BinaryState.tiles[x][y].SetSlot(m_BufferGrid[x][y].GetSlot());
				}
			}
		}
	}

	private void DrawTileMap()
	{
		TileMapLayer layer = new TileMapLayer();
		layer.DrawTiles();
	}

	/// <summary>
	/// The patch starts GetScaledBorder tiles right of the centre tile.
	/// </summary>
	private void PlaceFloorPatch()
	{
		FloorPatchGenerator generator = new FloorPatchGenerator();
		int border = GetScaledBorder();
		generator.TryPlace(new Point(CenterTile.X + border, CenterTile.Y));
	}

	/// <summary>
	/// Integer division comes first: MapWidth 400 gives 400 / 200 * 4 + 4 = 12.
	/// </summary>
	public static int GetScaledBorder()
	{
		return MapWidth / 200 * ms_ScaleStep + 4;
	}

	/// <summary>
	/// Each placer gets a fixed count and a seed of a constant times the round, and GenerateLevel
	/// passes rounds from 1, so no round repeats another's seed.
	/// </summary>
	private void PlacePatternSpawners(int round)
	{
		PatternSpawner placer = new PatternSpawner();
		int count = 12;
		// Round 2 gives seed 14568.
		int seed = 7284 * round;
		placer.PlaceRandomly(count, seed);
	}

	private void PlaceExtraShapes(int round)
	{
		ContainerLevel placer = new ContainerLevel();
		int count = 12;
		int seed = 9451 * round;
		placer.PlaceRandomly(count, seed);
	}

	private void PlaceCorridors(int round)
	{
		CorridorGenerator placer = new CorridorGenerator();
		int count = 12;
		int seed = 451 * round;
		placer.PlaceRandomly(count, seed);
	}

	private void PlaceGeneratedTiles(int round)
	{
		TileGeneratorScreen placer = new TileGeneratorScreen();
		int count = 20;
		int seed = 11114 * round;
		placer.PlaceRandomly(count, seed);
	}

	private void PlaceRandomTiles(int round)
	{
		RandomTileGenerator placer = new RandomTileGenerator();
		int count = 20;
		int seed = 999 * round;
		placer.PlaceRandomly(count, seed);
	}

	private void PlaceRandomStrips(int round)
	{
		RandomStrip placer = new RandomStrip();
		int count = 24;
		int seed = 1458 * round;
		placer.PlaceRandomly(count, seed);
	}

	private void PlaceColumns(int round)
	{
		ColumnLayout placer = new ColumnLayout();
		int count = 24;
		int seed = 9999 * round;
		placer.PlaceRandomly(count, seed);
	}

	private void PlaceRooms(int round)
	{
		RoomGenerator placer = new RoomGenerator();
		int count = 15;
		int seed = 4747 * round;
		placer.PlaceRandomly(count, seed);
	}

	private void PlaceWallTiles(int round)
	{
		WallTiles placer = new WallTiles();
		int count = 1;
		int seed = 4816516 * round;
		placer.PlaceRandomly(count, seed);
	}

	private void PlaceRandomPatternTiles(int round)
	{
		RandomPatternTile placer = new RandomPatternTile();
		int count = 2;
		int seed = 41236 * round;
		placer.PlaceRandomly(count, seed);
	}

	private void PlaceRandomWallTiles(int round)
	{
		RandomWallTiles placer = new RandomWallTiles();
		int count = 15;
		int seed = 5148 * round;
		placer.PlaceRandomly(count, seed);
	}

	private void PlaceRandomTileSquares(int round)
	{
		RandomTileSquare placer = new RandomTileSquare();
		int count = 11;
		int seed = 1511 * round;
		placer.PlaceRandomly(count, seed);
	}

	private void PlaceAlternatingPatternTiles(int round)
	{
		AlternatingPatternTile placer = new AlternatingPatternTile();
		int count = 12;
		int seed = 777 * round;
		placer.PlaceRandomly(count, seed);
	}

	private void PlaceRandomSegments(int round)
	{
		RandomSegmentGenerator placer = new RandomSegmentGenerator();
		int count = 9;
		int seed = 84848 * round;
		placer.PlaceRandomly(count, seed);
	}

	/// <summary>
	/// Gives every solid tile other than electric blocks a shaped material, keeping a one- to
	/// two-tile edge untouched.
	/// </summary>
	private void ApplyEdgeMaterials()
	{
		ItemData[][] grid = GetTileGrid();
		for (int x = 2; x < MapWidth - 2; x++)
		{
			for (int y = 2; y < MapHeight - 2; y++)
			{
				BlockType slot = grid[x][y].GetSlot();
				// Empty tiles and electric blocks keep their slot.
				if (slot == BlockType.None || slot == BlockType.ElectricBlock01)
				{
					continue;
				}
				int zone = grid[x][y].GetMinValue();
				// The test order matters: an overhang wins over top, edge, inside and default
				// shapes.
				if (IsOverhang(x, y))
				{
					// UndefinedBlock tiles from the automaton get a random material from the zone
					// weights; other solid tiles keep their material but switch shape.
					if (grid[x][y].GetSlot() == BlockType.UndefinedBlock)
						grid[x][y].SetSlot(PickMaterialVariant(m_HalfWeights[zone], m_HalfTotals[zone], BlockType.Earth_Half_1));
					else
						grid[x][y].SetSlot(ToMaterialVariant(BlockType.Earth_Half_1, slot));
				}
				else if (grid[x][y - 1].GetSlot() == BlockType.None)
				{
					// A tile open above with open tiles to its right and down-right becomes a
					// right edge.
					if (IsRightEdge(x, y))
					{
						if (grid[x][y].GetSlot() == BlockType.UndefinedBlock)
							grid[x][y].SetSlot(PickMaterialVariant(m_SideWeights[zone], m_RightTotals[zone], BlockType.Earth_Right_1));
						else
							grid[x][y].SetSlot(ToMaterialVariant(BlockType.Earth_Right_1, slot));
					}
					else if (IsLeftEdge(x, y))
					{
						if (grid[x][y].GetSlot() == BlockType.UndefinedBlock)
							grid[x][y].SetSlot(PickMaterialVariant(m_SideWeights[zone], m_LeftTotals[zone], BlockType.Earth_Left_1));
						else
							grid[x][y].SetSlot(ToMaterialVariant(BlockType.Earth_Left_1, slot));
					}
					else if (grid[x][y].GetSlot() == BlockType.UndefinedBlock)
					{
						grid[x][y].SetSlot(PickMaterialVariant(m_TopWeights[zone], m_TopTotals[zone], BlockType.Earth_Top_1));
					}
					else
					{
						grid[x][y].SetSlot(ToMaterialVariant(BlockType.Earth_Top_1, slot));
					}
				}
				else if (IsInside(x, y))
				{
					// Enclosed on all four sides by solid tiles.
					if (grid[x][y].GetSlot() == BlockType.UndefinedBlock)
						grid[x][y].SetSlot(PickMaterialVariant(m_InsideWeights[zone], m_InsideTotals[zone], BlockType.Earth_Inside_1));
					else
						grid[x][y].SetSlot(ToMaterialVariant(BlockType.Earth_Inside_1, slot));
				}
				else if (grid[x][y].GetSlot() == BlockType.UndefinedBlock)
				{
					grid[x][y].SetSlot(PickMaterialVariant(m_DefaultWeights[zone], m_DefaultTotals[zone], BlockType.Earth_Default_1));
				}
				else
				{
					grid[x][y].SetSlot(ToMaterialVariant(BlockType.Earth_Default_1, slot));
				}
			}
		}
	}

	/// <summary>
	/// True when all four edge neighbours are solid.
	/// </summary>
	private bool IsInside(int x, int y)
	{
		ItemData[][] grid = GetTileGrid();
		return grid[x][y - 1].GetSlot() != BlockType.None
		       && grid[x - 1][y].GetSlot() != BlockType.None
		       && grid[x + 1][y].GetSlot() != BlockType.None
		       && grid[x][y + 1].GetSlot() != BlockType.None;
	}

	/// <summary>
	/// Solid to the right, open to the left and down-left.
	/// </summary>
	private bool IsLeftEdge(int x, int y)
	{
		ItemData[][] grid = GetTileGrid();
		return grid[x + 1][y].GetSlot() != BlockType.None
		       && grid[x - 1][y].GetSlot() == BlockType.None
		       && grid[x - 1][y + 1].GetSlot() == BlockType.None;
	}

	/// <summary>
	/// Open to the right and down-right, solid to the left.
	/// </summary>
	private bool IsRightEdge(int x, int y)
	{
		ItemData[][] grid = GetTileGrid();
		return grid[x + 1][y].GetSlot() == BlockType.None
		       && grid[x - 1][y].GetSlot() != BlockType.None
		       && grid[x + 1][y + 1].GetSlot() == BlockType.None;
	}

	/// <summary>
	/// True when the tile below and the three tiles two rows below are all open.
	/// </summary>
	private bool IsDeepDrop(int x, int y)
	{
		ItemData[][] grid = GetTileGrid();
		return grid[x][y + 1].GetSlot() == BlockType.None
		       && grid[x][y + 2].GetSlot() == BlockType.None
		       && grid[x - 1][y + 2].GetSlot() == BlockType.None
		       && grid[x + 1][y + 2].GetSlot() == BlockType.None;
	}

	/// <summary>
	/// True when the tile below is open but at least one of the three tiles two rows below is
	/// solid.
	/// </summary>
	public bool IsOverhang(int x, int y)
	{
		ItemData[][] grid = GetTileGrid();
		return grid[x][y + 1].GetSlot() == BlockType.None
		       && (grid[x][y + 2].GetSlot() != BlockType.None
		           || grid[x - 1][y + 2].GetSlot() != BlockType.None
		           || grid[x + 1][y + 2].GetSlot() != BlockType.None);
	}

	/// <summary>
	/// A non-null shared grid means a restored level: only platforms and zone data are rebuilt and
	/// no tiles are carved.
	/// </summary>
	private void GenerateLevel()
	{
		bool restored;
		if (GameDataStorage.BinaryState.tiles != null)
		{
			restored = true;
			PlaceCircularPlatforms(restored);
			PlaceExtraPlatforms(restored);
			FinalizeZones();
			return;
		}
		// The threshold is a hundredth of the map; a 400 by 400 map needs 1600 reachable tiles.
		int tileCount = MapWidth * MapHeight;
		int attempt = 0;
		// The outer loop repeats the whole build when the decoration and placer rounds leave too
		// few reachable tiles.
		while (GameDataStorage.BinaryState.trailer < tileCount / 100)
		{
			do
			{
				// From the second attempt on, the attempt number is appended to
				// GameTuning.SeedText, so attempts 2 and 3 append "2" then "3".
				if (++attempt != 1)
				{
					GameTuning.SeedText += attempt.ToString();
				}
				InitializeTileGrid();
				InitializeCellCollection();
				BuildWeightTable();
				ComputeZoneLayout();
				RandomizeTileValues();
				ComputeZoneRanges();
				RunCellularAutomaton(GetIterationCount());
				ScatterElectricBlocks();
				AssignTileBehaviors();
				// Occupancy is allocated before the first pass that marks it and is replaced on
				// each attempt.
				RoomPlacer.occupancy = new byte[GameDataStorage.BinaryState.width][];
				for (int x = 0; x < RoomPlacer.occupancy.Length; x++)
				{
					RoomPlacer.occupancy[x] = new byte[GameDataStorage.BinaryState.height];
				}
				PlaceFloorPatch();
				MarkFloorTiles();
				PlaceExitStairs();
				PlaceOuterPortal();
				BuildBorderWalls();
				bool skipRings = false;
				PlaceCircularPlatforms(skipRings);
				// Measures reachability of the raw terrain before any decoration is spent on it.
				CountReachableTiles();
			}
			while (GameDataStorage.BinaryState.trailer < tileCount / 100);

			// The loading screen is presented before the decoration passes.
			GetLoadingScreen().Present(StringTable.dsy(2071837224), StringTable.dsy(2071837267));
			// Width and height picks use different seed offsets so the two passes draw independent
			// sequences.
			ApplyToOpenTiles(1234, 10, (GameTuning.ItemFlag)0, (GameTuning.ItemFlag)9, SetWidthIfDefault);
			ApplyToOpenTiles(98765, 10, (GameTuning.ItemFlag)10, (GameTuning.ItemFlag)19, SetHeightIfDefault);
			PlaceTileDecorations();
			PlaceFloorDecorations();
			bool skipExtraRings = false;
			PlaceExtraPlatforms(skipExtraRings);
			// Each round runs every placer with round + 1 as its seed factor.
			for (int round = 0; round < GameTuning.SpawnChance; round++)
			{
				PlaceRandomTileSquares(round + 1);
				PlaceAlternatingPatternTiles(round + 1);
				PlaceRandomWallTiles(round + 1);
				PlacePatternSpawners(round + 1);
				PlaceExtraShapes(round + 1);
				PlaceCorridors(round + 1);
				PlaceWallTiles(round + 1);
				PlaceRandomSegments(round + 1);
				PlaceRandomStrips(round + 1);
				PlaceColumns(round + 1);
				PlaceRooms(round + 1);
				PlaceGeneratedTiles(round + 1);
				PlaceRandomTiles(round + 1);
				PlaceRandomPatternTiles(round + 1);
			}
			// Materials are applied after all placers so shapes match the final layout.
			ApplyEdgeMaterials();
			// Reachability is measured again on the finished map for the outer loop test and for
			// PlaceZoneMarkers.
			CountReachableTiles();
			FinalizeZones();
		}
		// Markers run on both the fresh and the restored path only when the grid was built here;
		// the restore path returns earlier.
		PlaceZoneMarkers();
		PlaceShapeMarkers();
		DrawTileMap();
		CountGardenerTiles();
	}

	/// <summary>
	/// Counts interior tiles with sheet rows 10 to 12 into Gardener.totalDeaths, resetting it
	/// first.
	/// </summary>
	private void CountGardenerTiles()
	{
		ItemData[][] grid = GetTileGrid();
		Gardener.totalDeaths = 0;
		for (int x = 1; x < MapWidth - 1; x++)
		{
			for (int y = 1; y < MapHeight - 1; y++)
			{
				if (grid[x][y].GetSheetRow() >= 10 && grid[x][y].GetSheetRow() <= 12)
				{
					Gardener.totalDeaths++;
				}
			}
		}
	}

	/// <summary>
	/// Inside the outer band, zone 0 and 1 tiles become occupied and zone 0 tiles also get material
	/// 1.
	/// </summary>
	public void MarkFloorTiles()
	{
		ItemData[][] grid = GetTileGrid();
		for (int x = m_BankWidth; x < MapWidth - m_BankWidth; x++)
		{
			for (int y = m_BankHeight; y < MapHeight - m_BankHeight; y++)
			{
				int zone = grid[x][y].GetMinValue();
				// Zone 1 tiles are only blocked for placement; their material is left alone.
				if (zone == 0 || zone == 1)
				{
					RoomPlacer.occupancy[x][y] = 1;
					if (zone == 0)
					{
						GetTileGrid()[x][y].SetMaterial((BlockFlag)1);
					}
				}
			}
		}
	}

	/// <summary>
	/// Uses a fixed 400-tile margin on every side, so a map at most 800 tiles wide or high gets no
	/// tiles marked.
	/// </summary>
	public static void MarkInnerFloor()
	{
		ItemData[][] grid = GetTileGrid();
		for (int x = 400; x < MapWidth - 400; x++)
		{
			for (int y = 400; y < MapHeight - 400; y++)
			{
				int zone = grid[x][y].GetMinValue();
				if (zone == 1)
				{
					GetTileGrid()[x][y].SetMaterial((BlockFlag)1);
				}
			}
		}
	}

	/// <summary>
	/// Rebuilds zone ranges and item tables, then has BinaryState analyse the grid.
	/// </summary>
	private void FinalizeZones()
	{
		ComputeZoneRanges();
		ComputeZoneItems();
		GameDataStorage.BinaryState.Analyze();
	}

	/// <summary>
	/// A template 0 clears the grid tile and any other value makes it UndefinedBlock for
	/// ApplyEdgeMaterials to resolve.
	/// </summary>
	private static void ApplyChunkCell(ItemData[][] grid, int[][][] blocks, int x, int y, int variant, int offsetX, int offsetY, int sourceX, int sourceY)
	{
		if (blocks[variant][sourceX][sourceY] == 0)
		{
			grid[x + offsetX][y + offsetY].SetSlot(BlockType.None);
			return;
		}
		grid[x + offsetX][y + offsetY].SetSlot(BlockType.UndefinedBlock);
	}

	/// <summary>
	/// Four copies of the templates are built and m_RoomChunks takes the first.
	/// </summary>
	private void BuildRoomChunks()
	{
		int[][][][] roomSets = new int[4][][][];
		for (int set = 0; set < roomSets.Length; set++)
		{
			roomSets[set] = CreateRoomTemplates();
		}
		m_RoomChunks = new ChunkData[1];
		for (int i = 0; i < m_RoomChunks.Length; i++)
		{
			m_RoomChunks[i].Blocks = roomSets[i];
			// The literals are written row first; transposing turns them into [x][y] to match the
			// grid.
			TransposeAll(ref m_RoomChunks[i].Blocks);
			m_RoomChunks[i].SizeZ = m_RoomChunks[i].Blocks.Length;
			m_RoomChunks[i].SizeX = m_RoomChunks[i].Blocks[0].Length;
			m_RoomChunks[i].SizeY = m_RoomChunks[i].Blocks[0][0].Length;
		}
	}

	/// <summary>
	/// Each template is a 7 by 7 block where 1 marks a solid tile and 0 an open one.
	/// </summary>
	private int[][][] CreateRoomTemplates()
	{
		return new int[][][]
		{
			new int[][]
			{
				new int[] { 0, 1, 0, 0, 0, 1, 0 },
				new int[] { 0, 0, 0, 1, 0, 0, 0 },
				new int[] { 0, 0, 0, 0, 0, 0, 1 },
				new int[] { 0, 1, 0, 0, 1, 0, 0 },
				new int[] { 0, 0, 0, 0, 0, 0, 0 },
				new int[] { 1, 0, 1, 0, 0, 0, 1 },
				new int[] { 0, 0, 0, 0, 1, 0, 0 }
			},
			new int[][]
			{
				new int[] { 1, 1, 0, 0, 0, 1, 1 },
				new int[] { 1, 0, 0, 0, 1, 1, 1 },
				new int[] { 0, 0, 0, 1, 1, 1, 1 },
				new int[] { 0, 0, 1, 1, 0, 0, 0 },
				new int[] { 1, 1, 1, 0, 0, 0, 0 },
				new int[] { 1, 1, 1, 0, 0, 1, 1 },
				new int[] { 1, 1, 0, 0, 1, 1, 1 }
			},
			new int[][]
			{
				new int[] { 1, 1, 1, 0, 1, 1, 1 },
				new int[] { 1, 1, 1, 0, 1, 1, 1 },
				new int[] { 0, 0, 0, 0, 0, 0, 0 },
				new int[] { 0, 0, 0, 1, 1, 0, 0 },
				new int[] { 1, 1, 0, 0, 0, 0, 0 },
				new int[] { 1, 1, 0, 0, 1, 1, 1 },
				new int[] { 1, 1, 0, 0, 1, 1, 1 }
			},
			new int[][]
			{
				new int[] { 1, 1, 0, 0, 1, 1, 1 },
				new int[] { 1, 1, 0, 0, 0, 1, 1 },
				new int[] { 1, 1, 1, 0, 0, 0, 0 },
				new int[] { 0, 0, 0, 0, 0, 0, 0 },
				new int[] { 1, 1, 1, 0, 0, 1, 1 },
				new int[] { 1, 1, 0, 0, 0, 0, 1 },
				new int[] { 1, 1, 0, 0, 1, 1, 1 }
			},
			new int[][]
			{
				new int[] { 1, 1, 1, 0, 0, 1, 1 },
				new int[] { 0, 0, 0, 0, 0, 0, 0 },
				new int[] { 0, 0, 1, 1, 1, 0, 0 },
				new int[] { 0, 0, 1, 1, 1, 0, 0 },
				new int[] { 0, 0, 0, 0, 0, 0, 0 },
				new int[] { 1, 1, 0, 0, 0, 0, 1 },
				new int[] { 1, 1, 1, 1, 1, 1, 1 }
			},
			new int[][]
			{
				new int[] { 1, 1, 1, 1, 1, 1, 1 },
				new int[] { 1, 1, 1, 1, 1, 1, 1 },
				new int[] { 1, 0, 0, 0, 0, 0, 0 },
				new int[] { 0, 0, 0, 0, 0, 0, 0 },
				new int[] { 0, 0, 0, 0, 0, 0, 0 },
				new int[] { 1, 1, 0, 0, 0, 1, 1 },
				new int[] { 1, 1, 1, 1, 1, 1, 1 }
			},
			new int[][]
			{
				new int[] { 1, 1, 1, 0, 0, 1, 1 },
				new int[] { 1, 1, 0, 0, 0, 1, 1 },
				new int[] { 1, 1, 0, 0, 0, 1, 1 },
				new int[] { 1, 1, 1, 1, 0, 0, 1 },
				new int[] { 1, 1, 1, 1, 0, 0, 1 },
				new int[] { 1, 1, 0, 0, 0, 0, 1 },
				new int[] { 1, 1, 0, 0, 0, 1, 1 }
			},
			new int[][]
			{
				new int[] { 1, 1, 1, 1, 1, 1, 1 },
				new int[] { 1, 1, 1, 1, 1, 1, 1 },
				new int[] { 0, 0, 0, 0, 0, 0, 1 },
				new int[] { 0, 0, 1, 1, 1, 0, 1 },
				new int[] { 0, 0, 1, 1, 0, 0, 1 },
				new int[] { 1, 0, 0, 1, 1, 1, 1 },
				new int[] { 1, 0, 0, 1, 1, 1, 1 }
			},
			new int[][]
			{
				new int[] { 0, 0, 0, 0, 0, 0, 0 },
				new int[] { 0, 1, 1, 1, 1, 0, 0 },
				new int[] { 0, 1, 1, 1, 1, 1, 0 },
				new int[] { 0, 1, 1, 1, 1, 1, 0 },
				new int[] { 0, 1, 0, 0, 0, 1, 0 },
				new int[] { 0, 1, 1, 0, 1, 1, 0 },
				new int[] { 0, 0, 0, 0, 0, 0, 0 }
			},
			new int[][]
			{
				new int[] { 1, 1, 0, 0, 0, 1, 1 },
				new int[] { 1, 1, 0, 0, 1, 1, 1 },
				new int[] { 0, 0, 0, 0, 1, 1, 1 },
				new int[] { 0, 0, 0, 0, 0, 0, 0 },
				new int[] { 0, 0, 0, 0, 1, 1, 1 },
				new int[] { 1, 1, 1, 1, 1, 1, 1 },
				new int[] { 1, 1, 1, 1, 1, 1, 1 }
			},
			new int[][]
			{
				new int[] { 1, 1, 0, 0, 0, 1, 1 },
				new int[] { 1, 1, 0, 0, 0, 1, 1 },
				new int[] { 1, 1, 0, 0, 0, 1, 1 },
				new int[] { 0, 0, 0, 0, 0, 0, 0 },
				new int[] { 0, 0, 0, 0, 0, 0, 0 },
				new int[] { 1, 1, 1, 1, 1, 1, 1 },
				new int[] { 1, 1, 1, 1, 1, 1, 1 }
			},
			new int[][]
			{
				new int[] { 1, 1, 1, 1, 0, 0, 0 },
				new int[] { 1, 1, 1, 1, 0, 0, 0 },
				new int[] { 0, 0, 1, 1, 1, 0, 0 },
				new int[] { 0, 0, 0, 1, 1, 0, 0 },
				new int[] { 0, 0, 0, 0, 1, 0, 0 },
				new int[] { 1, 1, 0, 0, 1, 1, 1 },
				new int[] { 1, 1, 0, 0, 1, 1, 1 }
			},
			new int[][]
			{
				new int[] { 0, 0, 0, 0, 0, 0, 0 },
				new int[] { 0, 1, 1, 1, 1, 1, 0 },
				new int[] { 0, 1, 0, 0, 1, 1, 0 },
				new int[] { 0, 0, 0, 0, 1, 1, 0 },
				new int[] { 0, 0, 1, 1, 1, 1, 0 },
				new int[] { 0, 0, 1, 1, 0, 0, 0 },
				new int[] { 0, 0, 0, 0, 0, 0, 0 }
			},
			new int[][]
			{
				new int[] { 1, 1, 0, 0, 1, 1, 1 },
				new int[] { 1, 0, 0, 0, 0, 1, 1 },
				new int[] { 0, 0, 1, 1, 0, 0, 1 },
				new int[] { 0, 0, 1, 1, 0, 0, 1 },
				new int[] { 1, 1, 1, 0, 0, 1, 1 },
				new int[] { 1, 1, 0, 0, 1, 1, 1 },
				new int[] { 1, 1, 0, 0, 1, 1, 1 }
			},
			new int[][]
			{
				new int[] { 1, 1, 0, 0, 1, 1, 1 },
				new int[] { 1, 1, 0, 0, 1, 1, 1 },
				new int[] { 0, 0, 0, 1, 1, 0, 0 },
				new int[] { 0, 0, 0, 0, 0, 0, 0 },
				new int[] { 1, 1, 1, 0, 1, 1, 1 },
				new int[] { 1, 1, 1, 0, 1, 1, 1 },
				new int[] { 1, 1, 1, 0, 1, 1, 1 }
			},
			new int[][]
			{
				new int[] { 1, 0, 0, 0, 0, 1, 1 },
				new int[] { 0, 0, 0, 1, 0, 0, 1 },
				new int[] { 0, 0, 1, 1, 1, 0, 0 },
				new int[] { 0, 1, 1, 1, 1, 1, 0 },
				new int[] { 0, 0, 1, 1, 1, 0, 0 },
				new int[] { 1, 0, 0, 1, 0, 0, 0 },
				new int[] { 1, 0, 0, 0, 0, 0, 1 }
			},
			new int[][]
			{
				new int[] { 1, 1, 0, 0, 1, 1, 1 },
				new int[] { 1, 1, 0, 0, 1, 1, 1 },
				new int[] { 1, 1, 0, 0, 0, 0, 0 },
				new int[] { 0, 0, 0, 0, 0, 0, 0 },
				new int[] { 0, 0, 0, 0, 0, 0, 0 },
				new int[] { 1, 1, 0, 0, 0, 1, 1 },
				new int[] { 1, 1, 0, 0, 0, 1, 1 }
			},
			new int[][]
			{
				new int[] { 1, 1, 0, 0, 0, 1, 1 },
				new int[] { 1, 1, 0, 0, 0, 1, 1 },
				new int[] { 0, 0, 0, 1, 1, 1, 1 },
				new int[] { 0, 0, 0, 1, 0, 0, 0 },
				new int[] { 1, 1, 0, 1, 0, 1, 1 },
				new int[] { 1, 1, 0, 0, 0, 1, 1 },
				new int[] { 1, 1, 1, 1, 1, 1, 1 }
			},
			new int[][]
			{
				new int[] { 1, 1, 1, 1, 1, 1, 1 },
				new int[] { 1, 1, 1, 1, 1, 1, 1 },
				new int[] { 1, 0, 0, 0, 1, 1, 1 },
				new int[] { 0, 0, 1, 0, 1, 0, 0 },
				new int[] { 1, 1, 1, 0, 1, 0, 1 },
				new int[] { 1, 1, 1, 0, 0, 0, 1 },
				new int[] { 1, 1, 1, 1, 1, 1, 1 }
			},
			new int[][]
			{
				new int[] { 1, 0, 0, 0, 1, 1, 1 },
				new int[] { 1, 0, 0, 1, 1, 1, 1 },
				new int[] { 1, 0, 0, 1, 1, 1, 1 },
				new int[] { 1, 0, 0, 1, 1, 1, 1 },
				new int[] { 1, 0, 0, 0, 0, 0, 1 },
				new int[] { 1, 1, 1, 1, 0, 0, 1 },
				new int[] { 1, 1, 1, 1, 0, 0, 1 }
			},
			new int[][]
			{
				new int[] { 1, 1, 1, 0, 0, 0, 1 },
				new int[] { 1, 1, 1, 0, 0, 0, 1 },
				new int[] { 0, 0, 0, 0, 0, 0, 1 },
				new int[] { 0, 0, 0, 0, 1, 0, 1 },
				new int[] { 0, 0, 1, 1, 1, 0, 1 },
				new int[] { 1, 1, 1, 0, 0, 0, 1 },
				new int[] { 1, 1, 1, 0, 1, 1, 1 }
			},
			new int[][]
			{
				new int[] { 1, 1, 1, 0, 0, 1, 1 },
				new int[] { 1, 1, 0, 0, 1, 1, 1 },
				new int[] { 1, 1, 0, 1, 1, 1, 1 },
				new int[] { 0, 0, 0, 0, 0, 0, 0 },
				new int[] { 1, 1, 1, 0, 0, 0, 0 },
				new int[] { 1, 1, 1, 0, 0, 1, 1 },
				new int[] { 1, 1, 1, 0, 0, 1, 1 }
			},
			new int[][]
			{
				new int[] { 1, 1, 0, 0, 0, 1, 1 },
				new int[] { 1, 1, 0, 0, 0, 1, 1 },
				new int[] { 0, 0, 0, 0, 0, 0, 0 },
				new int[] { 0, 0, 1, 1, 1, 0, 0 },
				new int[] { 0, 0, 1, 1, 1, 0, 1 },
				new int[] { 1, 0, 0, 0, 0, 0, 1 },
				new int[] { 1, 1, 1, 1, 1, 1, 1 }
			},
			new int[][]
			{
				new int[] { 1, 1, 0, 0, 1, 1, 1 },
				new int[] { 1, 1, 0, 0, 1, 1, 1 },
				new int[] { 1, 1, 0, 0, 0, 0, 0 },
				new int[] { 1, 1, 0, 0, 1, 1, 1 },
				new int[] { 0, 0, 0, 0, 0, 0, 1 },
				new int[] { 1, 1, 1, 1, 1, 1, 1 },
				new int[] { 1, 1, 1, 1, 1, 1, 1 }
			},
			new int[][]
			{
				new int[] { 1, 1, 0, 0, 0, 1, 1 },
				new int[] { 1, 1, 0, 0, 0, 1, 1 },
				new int[] { 1, 1, 0, 0, 0, 0, 1 },
				new int[] { 0, 1, 1, 0, 0, 0, 0 },
				new int[] { 0, 0, 1, 1, 0, 0, 0 },
				new int[] { 1, 0, 0, 1, 1, 1, 1 },
				new int[] { 1, 1, 0, 0, 1, 1, 1 }
			},
			new int[][]
			{
				new int[] { 0, 0, 0, 0, 0, 0, 0 },
				new int[] { 0, 0, 1, 1, 1, 0, 0 },
				new int[] { 0, 0, 1, 1, 1, 0, 0 },
				new int[] { 0, 0, 1, 1, 1, 0, 0 },
				new int[] { 0, 0, 1, 1, 1, 0, 0 },
				new int[] { 0, 0, 1, 1, 1, 0, 0 },
				new int[] { 0, 0, 0, 0, 0, 0, 0 }
			},
			new int[][]
			{
				new int[] { 1, 1, 0, 0, 1, 1, 1 },
				new int[] { 1, 0, 0, 0, 0, 0, 1 },
				new int[] { 1, 0, 0, 0, 0, 0, 0 },
				new int[] { 1, 0, 0, 1, 1, 0, 0 },
				new int[] { 1, 0, 0, 1, 1, 1, 0 },
				new int[] { 1, 0, 0, 0, 0, 1, 1 },
				new int[] { 1, 1, 1, 0, 0, 1, 1 }
			},
			new int[][]
			{
				new int[] { 1, 1, 0, 0, 0, 1, 1 },
				new int[] { 1, 0, 0, 0, 1, 1, 1 },
				new int[] { 1, 0, 0, 0, 0, 0, 0 },
				new int[] { 0, 0, 1, 1, 1, 0, 0 },
				new int[] { 1, 0, 1, 1, 1, 0, 0 },
				new int[] { 1, 0, 0, 0, 0, 0, 1 },
				new int[] { 1, 1, 0, 0, 1, 1, 1 }
			},
			new int[][]
			{
				new int[] { 0, 0, 0, 0, 0, 0, 0 },
				new int[] { 0, 0, 0, 0, 0, 0, 0 },
				new int[] { 0, 0, 0, 0, 0, 0, 0 },
				new int[] { 0, 0, 1, 1, 1, 0, 0 },
				new int[] { 0, 0, 0, 0, 0, 0, 0 },
				new int[] { 0, 0, 0, 0, 0, 0, 0 },
				new int[] { 0, 0, 0, 0, 0, 0, 0 }
			},
			new int[][]
			{
				new int[] { 0, 0, 0, 0, 0, 0, 0 },
				new int[] { 0, 0, 0, 0, 0, 0, 0 },
				new int[] { 0, 0, 1, 1, 1, 0, 0 },
				new int[] { 0, 0, 1, 1, 1, 0, 0 },
				new int[] { 0, 0, 0, 1, 0, 0, 0 },
				new int[] { 0, 0, 0, 1, 0, 0, 0 },
				new int[] { 0, 0, 0, 0, 0, 0, 0 }
			}
		};
	}

	/// <summary>
	/// Stamps one random template in one of four orientations at (x, y), writing only tiles whose
	/// zone matches zone.
	/// </summary>
	private void StampRoomChunk(ref ItemData[][] grid, ZoneKind kind, ref Random random, int x, int y, byte zone)
	{
		int index = (int)kind;
		int sizeX = m_RoomChunks[index].SizeX;
		int sizeY = m_RoomChunks[index].SizeY;
		int sizeZ = m_RoomChunks[index].SizeZ;
		int[][][] blocks = m_RoomChunks[index].Blocks;
		// The shared Random is passed by ref so its sequence continues in the automaton after
		// stamping.
		int variant = random.Next(0, sizeZ);
		int orientationCount = 4;
		// Orientation 0 keeps the template, 1 mirrors it on x, 2 turns it 180 degrees and 3
		// mirrors it on y.
		int orientation = random.Next(0, orientationCount);
		for (int i = 0; i < sizeX; i++)
		{
			for (int j = 0; j < sizeY; j++)
			{
				// Tiles outside the zone are left to their own zone's rules.
				if (GetTileValue(x + i, y + j) == zone)
				{
					if (orientation == 0)
					{
						ApplyChunkCell(grid, blocks, x, y, variant, i, j, i, j);
					}
					else if (orientation == 1)
					{
						ApplyChunkCell(grid, blocks, x, y, variant, i, j, sizeX - 1 - i, j);
					}
					else if (orientation == 2)
					{
						ApplyChunkCell(grid, blocks, x, y, variant, i, j, sizeX - 1 - i, sizeY - 1 - j);
					}
					else
					{
						ApplyChunkCell(grid, blocks, x, y, variant, i, j, i, sizeY - 1 - j);
					}
				}
			}
		}
	}

	/// <summary>
	/// Replaces each layer with its transpose in place.
	/// </summary>
	private void TransposeAll(ref int[][][] layers)
	{
		for (int i = 0; i < layers.Length; i++)
		{
			int[][] transposed;
			Transpose(layers[i], out transposed);
			layers[i] = transposed;
		}
	}

	/// <summary>
	/// A source of r rows and c columns becomes c rows and r columns.
	/// </summary>
	private void Transpose(int[][] source, out int[][] result)
	{
		result = new int[source[0].Length][];
		for (int i = 0; i < result.Length; i++)
		{
			result[i] = new int[source.Length];
		}
		for (int i = 0; i < source.Length; i++)
		{
			for (int j = 0; j < source[i].Length; j++)
			{
				result[j][i] = source[i][j];
			}
		}
	}

	/// <summary>
	/// Turns each zone row into running sums of its first five weights, dropping the sixth, and
	/// writes the five-weight total.
	/// </summary>
	private void ComputeCumulativeWeights(ref int[][] weights, ref int[] totals)
	{
		int[][] cumulative = new int[11][];
		for (int i = 0; i < cumulative.Length; i++)
		{
			cumulative[i] = new int[6];
		}
		// The cumulative table always has 11 rows, so the zone count must stay at most 11.
		for (int zone = 0; zone < GetZoneCount(); zone++)
		{
			int[] row = weights[zone];
			cumulative[zone][0] = row[0];
			cumulative[zone][1] = cumulative[zone][0] + row[1];
			cumulative[zone][2] = cumulative[zone][1] + row[2];
			cumulative[zone][3] = cumulative[zone][2] + row[3];
			cumulative[zone][4] = cumulative[zone][3] + row[4];
			// Side weights for zone 8, 0, 0, 5, 10, 0, 0, become 0, 0, 5, 15, 15 with total 15.
			totals[zone] = row[0] + row[1] + row[2] + row[3] + row[4];
		}
		weights = cumulative;
	}

	/// <summary>
	/// Turquoise gets its own fixed variants; any other material maps to a material index by
	/// integer division.
	/// </summary>
	private BlockType ToMaterialVariant(BlockType shape, BlockType material)
	{
		if (material == BlockType.BuildColorTurquoise)
		{
			return GetTurquoiseVariant(shape);
		}
		// Block types come in groups of five per material, so (value - 1) / 5 picks the group.
		int materialIndex = ((int)material - 1) / 5;
		return GetShapeVariant(shape, materialIndex);
	}

	/// <summary>
	/// Each shape has its own base and per-material block count; an unmatched shape returns 136.
	/// </summary>
	private BlockType GetShapeVariant(BlockType shape, int materialIndex)
	{
		int defaultCount = 5;
		int topCount = 4;
		int insideCount = 4;
		int halfCount = 3;
		int leftCount = 2;
		int rightCount = 2;
		int variant = 136;
		switch (shape)
		{
			case BlockType.Earth_Default_1:
				// Material index 2 gives default variants 11 to 15, top 34 to 37, inside 54 to 57,
				// half 72 to 74, left 85 to 86 and right 95 to 96.
				variant = materialIndex * defaultCount + 1;
				variant += m_Random.Next(0, defaultCount);
				break;
			case BlockType.Earth_Top_1:
				variant = materialIndex * topCount + 26;
				variant += m_Random.Next(0, topCount);
				break;
			case BlockType.Earth_Inside_1:
				variant = materialIndex * insideCount + 46;
				variant += m_Random.Next(0, insideCount);
				break;
			case BlockType.Earth_Half_1:
				variant = materialIndex * halfCount + 66;
				variant += m_Random.Next(0, halfCount);
				break;
			case BlockType.Earth_Left_1:
				variant = materialIndex * leftCount + 81;
				variant += m_Random.Next(0, leftCount);
				break;
			case BlockType.Earth_Right_1:
				variant = materialIndex * rightCount + 91;
				variant += m_Random.Next(0, rightCount);
				break;
		}
		return (BlockType)variant;
	}

	/// <summary>
	/// Tests the tile's block type against the earth range below.
	/// </summary>
	public static bool IsWalkableTile(Point tile)
	{
		return IsEarthTile(GetTileGrid()[tile.X][tile.Y].GetSlot());
	}

	/// <summary>
	/// Block type values 102 to 135 inclusive count as earth.
	/// </summary>
	public static bool IsEarthTile(BlockType blockType)
	{
		return (int)blockType >= 102 && (int)blockType <= 135;
	}

	/// <summary>
	/// Random.Next excludes the upper bound, so default gives 123 or 124, top 127 or 128, half only
	/// 124 and inside only 123.
	/// </summary>
	private BlockType GetTurquoiseVariant(BlockType shape)
	{
		switch (shape)
		{
			case BlockType.Earth_Default_1:
				return (BlockType)m_Random.Next(123, 125);
			case BlockType.Earth_Top_1:
				return (BlockType)m_Random.Next(127, 129);
			case BlockType.Earth_Half_1:
				return (BlockType)m_Random.Next(124, 125);
			case BlockType.Earth_Inside_1:
				return (BlockType)m_Random.Next(123, 124);
			case BlockType.Earth_Left_1:
				return BlockType.BuildTree01;
			case BlockType.Earth_Right_1:
				return BlockType.BuildTree02;
			default:
				return BlockType.UndefinedBlock;
		}
	}

	/// <summary>
	/// weights must be running sums, as left by ComputeCumulativeWeights, and total their last
	/// entry.
	/// </summary>
	private BlockType PickMaterialVariant(int[] weights, int total, BlockType shape)
	{
		// With top weights for zone 2 the sums are 10 and 25: rolls 0 to 9 give Earth and 10 to 24
		// Techno.
		int roll = m_Random.Next(0, total);
		if (roll < weights[0])
		{
			return ToMaterialVariant(shape, BlockType.Earth_Default_1);
		}
		if (roll < weights[1])
		{
			return ToMaterialVariant(shape, BlockType.Techno_Default_1);
		}
		if (roll < weights[2])
		{
			return ToMaterialVariant(shape, BlockType.Ruins_Default_1);
		}
		if (roll < weights[3])
		{
			return ToMaterialVariant(shape, BlockType.Dungeon_Default_1);
		}
		if (roll < weights[4])
		{
			return ToMaterialVariant(shape, BlockType.Heaven_Default_1);
		}
		// Reached when no bound exceeds the roll; a zone with total 0 rolls 0 and always lands
		// here.
		return ToMaterialVariant(shape, BlockType.BuildColorTurquoise);
	}

	/// <summary>
	/// Counts solid tiles in the 3 by 3 block including the centre, 0 to 9; no bounds checks.
	/// </summary>
	private int CountSolidNeighbors(ref ItemData[][] grid, int x, int y)
	{
		int count = 0;
		for (int dx = -1; dx <= 1; dx++)
		{
			for (int dy = -1; dy <= 1; dy++)
			{
				if (grid[x + dx][y + dy].GetSlot() != BlockType.None)
				{
					count++;
				}
			}
		}
		return count;
	}

	/// <summary>
	/// Counts solid tiles among the three in the row above.
	/// </summary>
	private int CountSolidAbove(ref ItemData[][] grid, int x, int y)
	{
		int count = 0;
		for (int dx = -1; dx <= 1; dx++)
		{
			if (grid[x + dx][y - 1].GetSlot() != BlockType.None)
			{
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// Counts interior tiles with a nonzero material and stores the count in OpenTileCount.
	/// </summary>
	public static int CountFloorTiles()
	{
		ItemData[][] grid = GetTileGrid();
		OpenTileCount = 0;
		int width = GameDataStorage.BinaryState.width;
		int height = GameDataStorage.BinaryState.height;
		for (int x = 1; x < width - 1; x++)
		{
			for (int y = 1; y < height - 1; y++)
			{
				// Any nonzero material counts, including the pending states set by
				// AdvanceTileState.
				if ((int)grid[x][y].GetMaterial() != 0)
				{
					OpenTileCount++;
				}
			}
		}
		return OpenTileCount;
	}

	public static int GetZoneCount()
	{
		return ZoneKinds.Length;
	}

	public static byte GetTileValueAt(Point position)
	{
		Point tile = ToTileCoordinate(position);
		return GetTileGrid()[tile.X][tile.Y].GetMinValue();
	}

	public static Point ToTileCoordinate(Point position)
	{
		return ToTileCoordinates(position.X, position.Y);
	}

	/// <summary>
	/// Integer division truncates toward zero, so pixel 119 maps to tile 1 and pixels -59 to 59 all
	/// map to tile 0.
	/// </summary>
	public static Point ToTileCoordinates(int x, int y)
	{
		return new Point(x / TileSize, y / TileSize);
	}

	/// <summary>
	/// Returns the tile's top-left pixel.
	/// </summary>
	public static Point ToWorldPosition(Point tile)
	{
		int x = tile.X * TileSize;
		int y = tile.Y * TileSize;
		return new Point(x, y);
	}

	/// <summary>
	/// Advances y until the previous tile is empty and the current one solid, leaving y on the
	/// ground tile; no bounds check, so a solid tile must lie below.
	/// </summary>
	public static void ScanDownToEdge(int x, ref int y)
	{
		ItemData[][] grid = GetTileGrid();
		int previous;
		do
		{
			previous = y++;
		}
		while (grid[x][previous].GetSlot() != BlockType.None || grid[x][y].GetSlot() == BlockType.None);
	}

	/// <summary>
	/// True for an empty tile standing on a solid one strictly inside the outer band.
	/// </summary>
	public bool IsInteriorOpenTile(int x, int y)
	{
		if (x <= m_BankWidth || x >= MapWidth - m_BankWidth || y <= m_BankHeight || y >= MapHeight - m_BankHeight)
		{
			return false;
		}
		ItemData[][] grid = GetTileGrid();
		return grid[x][y].GetSlot() == BlockType.None && grid[x][y + 1].GetSlot() != BlockType.None;
	}

	/// <summary>
	/// Returns the top-left pixel of the ground tile found by scanning down from the given
	/// position.
	/// </summary>
	public static Point SnapToTileCenter(Point position)
	{
		Point tile = ToTileCoordinate(position);
		int x = tile.X;
		int y = tile.Y;
		ScanDownToEdge(x, ref y);
		Point worldPosition = ToWorldPosition(new Point(x, y));
		return worldPosition;
	}

	/// <summary>
	/// Zone 0 tiles never change; material 0 becomes 2 and material 1 becomes 3, so each mark stays
	/// pending until ApplyTileState resolves it.
	/// </summary>
	public void AdvanceTileState(Point position)
	{
		ItemData[][] grid = GetTileGrid();
		Point tile = ToTileCoordinate(position);
		if (grid[tile.X][tile.Y].GetMinValue() == 0)
		{
			return;
		}
		BlockFlag state = grid[tile.X][tile.Y].GetMaterial();
		if ((int)state == 0)
		{
			grid[tile.X][tile.Y].SetMaterial((BlockFlag)2);
			return;
		}
		if (state == (BlockFlag)1)
		{
			grid[tile.X][tile.Y].SetMaterial((BlockFlag)3);
		}
	}

	/// <summary>
	/// Resolves pending marks across the grid: 2 takes newState and 3 returns to 1.
	/// </summary>
	public static void ApplyTileState(BlockFlag newState)
	{
		ItemData[][] grid = GetTileGrid();
		for (int x = 0; x < GameDataStorage.BinaryState.width; x++)
		{
			for (int y = 0; y < GameDataStorage.BinaryState.height; y++)
			{
				BlockFlag state = grid[x][y].GetMaterial();
				if (state == (BlockFlag)2)
				{
					grid[x][y].SetMaterial(newState);
				}
				else if (state == (BlockFlag)3)
				{
					grid[x][y].SetMaterial((BlockFlag)1);
				}
			}
		}
	}

	public static byte GetTileValue(int x, int y)
	{
		return GetTileGrid()[x][y].GetMinValue();
	}

	public static bool HasTileType(int x, int y)
	{
		return GetTileGrid()[x][y].GetSlot() != BlockType.None;
	}

	public static bool HasTileStateSet(int x, int y)
	{
		return GetTileGrid()[x][y].GetMaterial() != (BlockFlag)0;
	}

	/// <summary>
	/// Returns the level drawn by RandomizeTileValues, 20 to 40 on a generated map.
	/// </summary>
	public byte GetTileLevel(int x, int y)
	{
		return GetTileGrid()[x][y].GetMaxValue();
	}

	public byte GetTileStateB(int x, int y)
	{
		return GetTileGrid()[x][y].GetWidth();
	}

	public byte GetTileStateC(int x, int y)
	{
		return GetTileGrid()[x][y].GetHeight();
	}

	/// <summary>
	/// True for an empty tile whose fields still hold the ResetTileState defaults and sheet row 54.
	/// </summary>
	public bool IsFreeOpenTile(Point tile)
	{
		ItemData[][] grid = GetTileGrid();
		return grid[tile.X][tile.Y].GetSlot() == BlockType.None
		       && grid[tile.X][tile.Y].GetWidth() == 10
		       && grid[tile.X][tile.Y].GetHeight() == 10
		       && grid[tile.X][tile.Y].GetMargin() == 8
		       && grid[tile.X][tile.Y].GetSheetRow() == 54
		       && grid[tile.X][tile.Y].GetSheetColumn() == 58;
	}

	/// <summary>
	/// Averages palette colours over a 3 by 3 sample of zone colours and sets alpha to 255.
	/// </summary>
	public void AverageTileColor(int x, int y, ref Color color, Color[] palette)
	{
		int samples = 3;
		float red = 0f;
		float green = 0f;
		float blue = 0f;
		// Both steps use ColumnCount; with 20 columns the samples sit 0, 10 and 20 tiles from (x,
		// y) on each axis.
		int stepX = GridLayout.ColumnCount / (samples - 1);
		int stepY = GridLayout.ColumnCount / (samples - 1);
		for (int i = 0; i < samples; i++)
		{
			for (int j = 0; j < samples; j++)
			{
				Color sample = GetTileColor(x + i * stepX, y + j * stepY, palette);
				red += sample.R;
				green += sample.G;
				blue += sample.B;
			}
		}
		int sampleCount = samples * samples;
		red /= sampleCount;
		green /= sampleCount;
		blue /= sampleCount;
		color.R = (byte)red;
		color.G = (byte)green;
		color.B = (byte)blue;
		color.A = 255;
	}

	/// <summary>
	/// palette needs an entry for every zone value on the map.
	/// </summary>
	public Color GetTileColor(int x, int y, Color[] palette)
	{
		int zone = GetTileGrid()[x][y].GetMinValue();
		return palette[zone];
	}

	/// <summary>
	/// Clips the square of side 2 * radius + 1 to the grid and fails on the first tile with a
	/// nonzero material.
	/// </summary>
	public bool IsAreaClear(int x, int y, int radius)
	{
		ItemData[][] grid = GetTileGrid();
		for (int i = x - radius; i <= x + radius; i++)
		{
			if (i >= 0 && i < GameDataStorage.BinaryState.width)
			{
				for (int j = y - radius; j <= y + radius; j++)
				{
					if (j >= 0 && j < GameDataStorage.BinaryState.height && (int)grid[i][j].GetMaterial() != 0)
					{
						return false;
					}
				}
			}
		}
		return true;
	}

	public void SetLoadingScreen(Base.LoadingScreen loadingScreen)
	{
		m_LoadingScreen = loadingScreen;
	}

	public Base.LoadingScreen GetLoadingScreen()
	{
		return m_LoadingScreen;
	}

	public GridLayout GetWorldInfo()
	{
		return m_GridLayout;
	}

	public SpawnManager2 GetLevelSource()
	{
		return m_SpawnManager;
	}

	public int GetTileSize()
	{
		return TileSize;
	}

	public void CopyTileSize(int value)
	{
		value = TileSize;
	}

	/// <summary>
	/// Shared static grid; null until GenerateLevel builds it or BinaryState already holds one.
	/// </summary>
	public static ItemData[][] GetTileGrid()
	{
		return GameDataStorage.BinaryState.tiles;
	}

	public static int GetMapWidth()
	{
		return MapWidth;
	}

	public static void CopyMapWidth(int value)
	{
		value = MapWidth;
	}

	public static int GetMapHeight()
	{
		return MapHeight;
	}

	public static void CopyMapHeight(int value)
	{
		value = MapHeight;
	}

	public static Vector2 GetMapCenter()
	{
		return MapCenter;
	}

	public static Point GetCenterTile()
	{
		return CenterTile;
	}

	public Rectangle GetViewRect()
	{
		return m_ViewRect;
	}

	public ZoneKind[] GetZoneKinds()
	{
		return ZoneKinds;
	}

	public static int[][] GetWeightTable()
	{
		return ms_WeightTable;
	}

	public static List<GameTuning.ItemFlag>[] GetZoneItems()
	{
		return ms_ZoneItems;
	}

	public static int[] GetZoneIndices()
	{
		return ms_ZoneIndices;
	}

	public static int[] GetZoneCounts()
	{
		return ms_ZoneCounts;
	}

	public static List<GameTuning.ItemFlag> GetSpecialItems()
	{
		return ms_SpecialItems;
	}

	public static bool[] GetZoneInverted()
	{
		return ms_ZoneInverted;
	}

	/// <summary>
	/// Writes only to tiles whose width, column and row are all still at their defaults.
	/// </summary>
	private static void SetWidthIfDefault(int x, int y, byte value)
	{
		ItemData[][] grid = GetTileGrid();
		if (grid[x][y].GetWidth() == 10 && grid[x][y].GetSheetColumn() == 58 && grid[x][y].GetSheetRow() == 54)
		{
			grid[x][y].SetWidth(value);
		}
	}

	/// <summary>
	/// Writes only when the height is still the default 10.
	/// </summary>
	private static void SetHeightIfDefault(int x, int y, byte value)
	{
		ItemData[][] grid = GetTileGrid();
		if (grid[x][y].GetHeight() == 10)
		{
			grid[x][y].SetHeight(value);
		}
	}

	/// <summary>
	/// Eleven entries, the same count as ZoneKinds.
	/// </summary>
	public enum LevelZone
	{
		Home,
		Garden,
		Stratum1,
		Stratum2,
		Stratum3,
		Stratum4,
		Stratum5,
		Stratum6,
		Stratum7,
		Stratum8,
		Stratum9
	};

	/// <summary>
	/// Called by ApplyToOpenTiles with each tile and the value picked for it.
	/// </summary>
	public delegate void TileFillHandler(int x, int y, byte value);
}
