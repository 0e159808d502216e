#region File Description
//-----------------------

#endregion

#region Defines
#endregion

#region Using Directives
using System.Collections.Generic;
using System.IO;
using Base;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using PlatformBase;
#endregion

/// <summary>
/// Garden level built on DynamicLevel. It owns the gate pair, the backdrop, the animated lava
/// ladder, two item spawners and a collider list. It also drives static stone-flag and marker state
/// and saves and restores all of this through BinaryWrite/BinaryRead.
/// </summary>
public sealed class GardenLevel : DynamicLevel, IBinaryWritable
{
    private LoadingScreen m_loadingScreen;
    private DisplayWindow m_displayWindow;
    private GamePoolLoader m_objectPool;
    private List<Collider> m_collidersList;
    private PhysicsObjectTracker m_behaviorUpdater;
    private SpawnManager m_aiController;
    private TreasureChestActor m_leftGate;
    private ItemContainer m_leftSpawner;
    private ItemContainer m_rightSpawner;
    private Movable m_backdrop;
    private Movable m_lavaLadder;
    /// <summary>
    /// Rows of decoration drawables with lengths 1, 3, 2, 6 and 2. HideRow indexes them by tileKind
    /// - 197, so only tile kinds 197 to 201 map to a row.
    /// </summary>
    private Drawable[][] m_movableBlocks = new Drawable[][] { new Drawable[1], new Drawable[3], new Drawable[2], new Drawable[6], new Drawable[2] };
    /// <summary>
    /// Evaluated when the level is created: the map center shifted 60 left, then right by TileSize
    /// times the scaled border. The left gate is placed here.
    /// </summary>
    private Vector2 m_spawnOffset = DungeonLevelManager.GetMapCenter() + new Vector2(-60, 0) +
                                    new Vector2(DungeonLevelManager.TileSize * DungeonLevelManager.GetScaledBorder(), 0);

    /// <summary>
    /// Written as the first int of every save and skipped on load.
    /// </summary>
    private static int ms_storeClosed = 0;
    /// <summary>
    /// Value passed to the left spawner; the one below goes to the right spawner.
    /// </summary>
    private static int ms_storeLocked = 100;
    private static int ms_storeSemiLocked = 50;
    /// <summary>
    /// Filled by CountTiles: tiles counted as open, and those of them holding a block.
    /// </summary>
    private static int ms_blocksInBackground = 0;
    private static int ms_blocksInBackgroundOccupied = 0;
    /// <summary>
    /// Static and shared by every GardenLevel: nine stone flags that survive across levels until
    /// Reset.
    /// </summary>
    private static bool[] m_isDestionationStonePressed = new bool[9];
    /// <summary>
    /// Holds the lowest marker index from 2 up that is non-zero, or -1 if none, once
    /// FindLastStonePressed has run. Reset puts it back to 2.
    /// </summary>
    private static int m_theLastStonePressed = 2;
    /// <summary>
    /// One marker per zone, sized by DungeonLevelManager.GetZoneCount() at type load and on Reset.
    /// Point.Zero means the slot is empty.
    /// </summary>
    private static Point[] m_positionDestionationStones = new Point[DungeonLevelManager.GetZoneCount()];
    /// <summary>
    /// Cached CountTiles result. Unknown makes IsComplete count again. Reset does not touch it.
    /// </summary>
    public static ContentType state = ContentType.Unknown;
    public static Vector2 gravity = new Vector2(0, -300);

    /// <summary>
    /// Clears the stone flags and markers and sets the last-stone index to 2. The tile counts and
    /// state are left alone.
    /// </summary>
    public static void Reset()
    {
        m_isDestionationStonePressed = new bool[9];
        m_theLastStonePressed = 2;
        m_positionDestionationStones = new Point[DungeonLevelManager.GetZoneCount()];
    }

    public void HideRow(TileKind tileKind)
    {
        // Example: tileKind 199 gives row 2, whose two entries are hidden. Null entries are
        // skipped, and a kind outside 197 to 201 throws IndexOutOfRangeException.
        for (int z = (int)tileKind - 197, j = 0; j < m_movableBlocks[z].Length; j++)
        {
            if (m_movableBlocks[z][j] != null)
            {
                m_movableBlocks[z][j].Visible = false;
            }
        }
    }

    /// <summary>
    /// Adds the backdrop on layer 0 and the lava ladder on layer 21, so the ladder is drawn above
    /// the backdrop.
    /// </summary>
    private void LoadTextures(ContentManager contentManager)
    {
        m_backdrop = new Movable(contentManager, contentManager.Load<Texture2D>(Assets.Garden_LavaLadderDown));
        // Example: center tile (10, 8), TileSize 32, scaled border 2 gives (320, 256) + (-480,
        // -480) + (64, 0) = (-96, -224).
        m_backdrop.LocalPosition = new Vector2(DungeonLevelManager.GetCenterTile().X * DungeonLevelManager.TileSize, DungeonLevelManager.GetCenterTile().Y * DungeonLevelManager.TileSize) + new Vector2(-480, -480) +
                                   new Vector2(DungeonLevelManager.TileSize * DungeonLevelManager.GetScaledBorder(), 0);
        m_backdrop.Layer = 0;
        LayerObjectsList.Add(m_backdrop);

        m_lavaLadder = new Movable(contentManager, contentManager.Load<Texture2D>(Assets.Garden_LavaLadderUp1));

        // lava move up
        string[] files = new string[] { Assets.Garden_LavaLadderDown, Assets.Garden_LavaLadderUp1, Assets.Garden_LavaLadderUp2, Assets.Garden_LavaLadderUpFrozen };
        // The same updater instance becomes the level's TextureUpdater and the ladder's, so the
        // ladder animation runs through the level's updater. It cycles the four files listed
        // above.
        TextureUpdater = new LinearTextureUpdater(contentManager, files, 250, (uint)files.Length);
        m_lavaLadder.TextureUpdater = TextureUpdater;

        m_lavaLadder.LocalPosition = new Vector2(DungeonLevelManager.GetCenterTile().X * DungeonLevelManager.TileSize, DungeonLevelManager.GetCenterTile().Y * DungeonLevelManager.TileSize) + new Vector2(-450, 120) +
                                     new Vector2(DungeonLevelManager.TileSize * DungeonLevelManager.GetScaledBorder(), 0);
        m_lavaLadder.Layer = 21;
        LayerObjectsList.Add(m_lavaLadder);
    }

    /// <summary>
    /// Order matters. The level registers itself and the hero first, then the object pool must
    /// exist before the gates are fetched from it. LoadTextures then adds the backdrop and the
    /// ladder, and the spawners get their locked and semi-locked values. Help page counters are
    /// reset last.
    /// </summary>
    public GardenLevel(ContentManager contentManager, string commonContentFolderInBytes, string contentFolderInBytes, Gardener hero,
        DisplayWindow displayWindow, GridLayout gridLayout, DungeonLevelManager levelManager, LoadingScreen loadingScreen)
        : base(contentManager, commonContentFolderInBytes, contentFolderInBytes, hero, levelManager.GetTileSize(), levelManager.GetTileSize(),
               DungeonLevelManager.GetMapWidth(), DungeonLevelManager.GetMapHeight(), true, levelManager)
    {
        CurrentBankManager.CurrentLevel = this;
        m_displayWindow = displayWindow;
        hero.SetCurrentScene(this);

        m_behaviorUpdater = new PhysicsObjectTracker(this);
        m_aiController = new SpawnManager(this);

        // Load Cluster Set
        SetObjectPool(new GamePoolLoader(contentManager, GlobalClusterSet, hero, loadingScreen));
        ((ClusterSetPooledStruct)GlobalClusterSet).Pool = (MemoryPool)GetObjectPool();

        m_collidersList = new List<Collider>();

        // Lock objects 58 and 59 become the visible left gate and a hidden partner gate.
        SetLeftGate((TreasureChestActor)GetObjectPool().GetLockObject(58));
        GetLeftGate().LocalPosition = GetSpawnOffset();
        LayerObjectsList.Add(m_leftGate);

        TreasureChestActor linkedGate = (TreasureChestActor)GetObjectPool().GetLockObject(59);
        linkedGate.Visible = false;
        LayerObjectsList.Add(linkedGate);

        // The two gates point at each other. BinaryWrite/BinaryRead reach the partner only through
        // GetLeftGate().OwnerChest().
        m_leftGate.OwnerChest(linkedGate);
        linkedGate.OwnerChest(m_leftGate);

        // Texture for background
        LoadTextures(contentManager);

        m_leftSpawner = new ItemContainer(ms_storeLocked);
        m_rightSpawner = new ItemContainer(ms_storeSemiLocked);

        HelpPagesScreen.ResetCounters();
    }

    /// <summary>
    /// True only when all nine flags are set. It uses a fixed count of 9, so an array shorter than
    /// 9 given through SetFlags makes this throw.
    /// </summary>
    public static bool AllFlagsSet()
    {
        for (int i = 0; i < 9; i++)
        {
            if (!GetFlags()[i])
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Lazy: the first call runs CountTiles, and later calls reuse the cached state until it is set
    /// back to Unknown.
    /// </summary>
    public static bool IsComplete()
    {
        if (state == ContentType.Unknown)
        {
            CountTiles();
        }
        return state == ContentType.Complete;
    }

    /// <summary>
    /// Scans the visible tile window from the map position. A tile with a frame count below 10
    /// counts as open, and it counts as reached if its slot is not None. Any empty open tile makes
    /// the state Incomplete. Example: three open tiles, two of them filled, gives 3 open, 2
    /// reached, Incomplete. A window with no open tiles stays Complete.
    /// </summary>
    public static void CountTiles()
    {
        state = ContentType.Complete;
        ms_blocksInBackground = 0;
        ms_blocksInBackgroundOccupied = 0;
        Point mapPosition = TileMapLayer.GetMapPosition();
        for (int column = 0; column < TileMapLayer.MapColumns; column++)
        {
            for (int row = 0; row < TileMapLayer.MapRows; row++)
            {
                int x = mapPosition.X + column;
                int y = mapPosition.Y + row;
                byte tileValue = DungeonLevelManager.GetTileGrid()[x][y].GetFrameCount();
                if (tileValue < 10)
                {
                    ms_blocksInBackground++;
                    BlockType blockType = DungeonLevelManager.GetTileGrid()[x][y].GetSlot();
                    if (blockType != BlockType.None)
                    {
                        ms_blocksInBackgroundOccupied++;
                    }
                    else
                    {
                        state = ContentType.Incomplete;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns false for every collision with the background.
    /// </summary>
    public override bool HandleBackgroundCollision(Collider collider, ref CollisionStruct collision)
    {
        return false;
    }

    /// <summary>
    /// Runs the base update first, then the physics tracker, then the spawn manager. It returns
    /// true on every call.
    /// </summary>
    public override bool Update(GameTime gameTime)
    {
        base.Update(gameTime);
        m_behaviorUpdater.Update(gameTime);
        m_aiController.Update(gameTime);
        return true;
    }

    /// <summary>
    /// Save layout in order: the store int, hero data, gate and partner gate positions, backdrop,
    /// ladder, the static start position, both spawners, nine flags, then X and Y of each marker.
    /// BinaryRead must read in exactly this order. The marker count comes from the current array,
    /// so loading needs the same zone count.
    /// </summary>
    public void BinaryWrite(BinaryWriter writer)
    {
        writer.Write(ms_storeClosed);
        Gardener hero = (Gardener)CurrentHero;
        hero.BinaryWrite(writer);
        writer.Write(GetLeftGate().LocalPosition.X);
        writer.Write(GetLeftGate().LocalPosition.Y);
        writer.Write(GetLeftGate().OwnerChest().LocalPosition.X);
        writer.Write(GetLeftGate().OwnerChest().LocalPosition.Y);
        writer.Write(GetBackdrop().LocalPosition.X);
        writer.Write(GetBackdrop().LocalPosition.Y);
        writer.Write(m_lavaLadder.LocalPosition.X);
        writer.Write(m_lavaLadder.LocalPosition.Y);
        writer.Write(GamePoolLoader.StartPosition.X);
        writer.Write(GamePoolLoader.StartPosition.Y);
        GetLeftSpawner().BinaryWrite(writer);
        GetRightSpawner().BinaryWrite(writer);
        for (int i = 0; i < 9; i++)
        {
            writer.Write(m_isDestionationStonePressed[i]);
        }
        for (int i = 0; i < m_positionDestionationStones.Length; i++)
        {
            writer.Write(m_positionDestionationStones[i].X);
            writer.Write(m_positionDestionationStones[i].Y);
        }
    }

    public void BinaryRead(BinaryReader reader)
    {
        reader.ReadInt32();
        Gardener hero = (Gardener)CurrentHero;
        hero.BinaryRead(reader);
        // C# evaluates arguments left to right, so X is read before Y, matching the write order.
        GetLeftGate().LocalPosition = new Vector2(reader.ReadSingle(), reader.ReadSingle());
        GetLeftGate().OwnerChest().LocalPosition = new Vector2(reader.ReadSingle(), reader.ReadSingle());
        GetBackdrop().LocalPosition = new Vector2(reader.ReadSingle(), reader.ReadSingle());
        m_lavaLadder.LocalPosition = new Vector2(reader.ReadSingle(), reader.ReadSingle());
        GamePoolLoader.StartPosition.X = reader.ReadSingle();
        GamePoolLoader.StartPosition.Y = reader.ReadSingle();
        // Both spawners are replaced with new instances rather than refilled. Code still holding
        // the old spawners will not see the loaded data.
        SetLeftSpawner(new ItemContainer());
        GetLeftSpawner().BinaryRead(reader);
        SetRightSpawner(new ItemContainer());
        GetRightSpawner().BinaryRead(reader);
        for (int i = 0; i < 9; i++)
        {
            m_isDestionationStonePressed[i] = reader.ReadBoolean();
        }
        for (int i = 0; i < m_positionDestionationStones.Length; i++)
        {
            m_positionDestionationStones[i] = new Point(reader.ReadInt32(), reader.ReadInt32());
        }
        // The last-stone index is not saved, so it is rebuilt from the loaded markers.
        FindLastStonePressed();
    }

    /// <summary>
    /// The flag index comes from config.GetMemberModel() cast to int and must be 0 to 8. Clearing
    /// the marker can change which stone FindLastStonePressed picks.
    /// </summary>
    public static void ClearMarker(GameConfig config, int index)
    {
        GetFlags()[(int)config.GetMemberModel()] = true;
        GetMarkers()[index] = Point.Zero;
        FindLastStonePressed();
    }

    /// <summary>
    /// Picks the lowest index from 2 up whose marker is non-zero, or -1 if there is none. Slots 0
    /// and 1 are never examined.
    /// </summary>
    private static void FindLastStonePressed()
    {
        int found = -1;
        for (int i = 2; i < DungeonLevelManager.GetZoneCount(); i++)
        {
            if (GetMarkers()[i] != Point.Zero)
            {
                found = i;
                break;
            }
        }
        m_theLastStonePressed = found;
    }

    /// <summary>
    /// Maps -1 to 10, 2 to 0, and any other index i to i - 1. For example, 5 gives 4.
    /// </summary>
    public static int GetPendingMarkerIndex()
    {
        if (m_theLastStonePressed == -1)
        {
            return 10;
        }
        if (m_theLastStonePressed != 2)
        {
            return m_theLastStonePressed - 1;
        }
        return 0;
    }

    /// <summary>
    /// First each registered collider is checked alone (null list), then the hero against the list,
    /// then each active tracked object against the list. Adding or removing colliders while this
    /// runs makes the foreach throw InvalidOperationException.
    /// </summary>
    public void HandleAllCollisions()
    {
        foreach (Collider collider in m_collidersList)
        {
            HandleCollision(collider, null);
        }
        HandleCollision(CurrentHero, m_collidersList);
        foreach (Collider activeObject in GetBehaviorUpdater().GetActiveObjects())
        {
            HandleCollision(activeObject, m_collidersList);
        }
    }

    public void AddCollider(Collider collider)
    {
        // Duplicates are allowed. RemoveCollider removes only the first match.
        m_collidersList.Add(collider);
    }

    public void RemoveCollider(Collider collider)
    {
        m_collidersList.Remove(collider);
    }

    public DisplayWindow GetDisplayWindow()
    {
        return m_displayWindow;
    }

    public void SetDisplayWindow(DisplayWindow value)
    {
        m_displayWindow = value;
    }

    public GamePoolLoader GetObjectPool()
    {
        return m_objectPool;
    }

    public void SetObjectPool(GamePoolLoader value)
    {
        m_objectPool = value;
    }

    /// <summary>
    /// Returns the live list, not a copy.
    /// </summary>
    public List<Collider> GetColliders()
    {
        return m_collidersList;
    }

    public PhysicsObjectTracker GetBehaviorUpdater()
    {
        return m_behaviorUpdater;
    }

    public SpawnManager GetAiController()
    {
        return m_aiController;
    }

    public TreasureChestActor GetLeftGate()
    {
        return m_leftGate;
    }

    public void SetLeftGate(TreasureChestActor value)
    {
        m_leftGate = value;
    }

    public Vector2 GetSpawnOffset()
    {
        return m_spawnOffset;
    }

    public ItemContainer GetLeftSpawner()
    {
        return m_leftSpawner;
    }

    public void SetLeftSpawner(ItemContainer value)
    {
        m_leftSpawner = value;
    }

    public ItemContainer GetRightSpawner()
    {
        return m_rightSpawner;
    }

    public void SetRightSpawner(ItemContainer value)
    {
        m_rightSpawner = value;
    }

    public Movable GetBackdrop()
    {
        return m_backdrop;
    }

    public void SetBackdrop(Movable value)
    {
        m_backdrop = value;
    }

    /// <summary>
    /// The static accessors hand out and replace the shared arrays directly. A value given to
    /// SetFirstUnsetIndex is overwritten by the next BinaryRead or ClearMarker.
    /// </summary>
    public static bool[] GetFlags()
    {
        return m_isDestionationStonePressed;
    }

    public static void SetFlags(bool[] value)
    {
        m_isDestionationStonePressed = value;
    }

    public static int GetFirstUnsetIndex()
    {
        return m_theLastStonePressed;
    }

    public static void SetFirstUnsetIndex(int value)
    {
        m_theLastStonePressed = value;
    }

    public static Point[] GetMarkers()
    {
        return m_positionDestionationStones;
    }

    public static void SetMarkers(Point[] value)
    {
        m_positionDestionationStones = value;
    }

    /// <summary>
    /// Meaningful only after CountTiles has run.
    /// </summary>
    public static int GetOpenTileCount()
    {
        return ms_blocksInBackground;
    }

    public static int GetReachedTileCount()
    {
        return ms_blocksInBackgroundOccupied;
    }

    /// <summary>
    /// Live jagged array, also used by HideRow.
    /// </summary>
    public Drawable[][] GetDecorations()
    {
        return m_movableBlocks;
    }

    public void SetDecorations(Drawable[][] value)
    {
        m_movableBlocks = value;
    }
}
