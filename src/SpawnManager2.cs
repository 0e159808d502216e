/*
 * Keeps the live destructibles of the level and runs their life cycle. Spawn takes an object from
 * the level's pool and registers it in the list, as a collider and in the layer list. Update first
 * spawns queued tiles, then despawns objects outside the view, then releases everything queued for
 * removal. Group kinds never yield one object: SpawnGroup turns them into several movers thrown in
 * random directions. SetLevelManager must run before Spawn or Update, because both read the level
 * manager.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using PlatformBase;

/// <summary>
/// Spawns, scatters and removes destructible objects of the current level.
/// </summary>
public sealed class SpawnManager2 : ObjectManager
{
    #region Fields

    private List<Destructible> m_objects;

    private List<Destructible> m_toRemove;

    private DungeonLevelManager m_levelManager;

    private List<TileInfo> m_pending;

    #endregion Fields

    #region Constructors and Destructors

    public SpawnManager2(GardenLevel level)
        : base(level)
    {
        this.m_objects = new List<Destructible>();
        this.m_toRemove = new List<Destructible>();
        this.m_pending = new List<TileInfo>();
    }

    #endregion Constructors and Destructors

    #region Public Methods and Operators

    /// <summary>
    /// Spawns an object of the given kind; group kinds are split into movers.
    /// </summary>
    public Destructible Spawn(int kind, Point tilePos, Point previousPos, int level, Vector2 localPos)
    {
        // Kinds 10 to 34 inclusive are groups and return null, so callers that need the object
        // must pass another kind.
        if (kind >= 10 && kind <= 34)
        {
            this.SpawnGroup(kind, tilePos, previousPos, level, localPos);
            return null;
        }

        GamePoolLoader pool = ((GardenLevel)this.GetLevelManager().CurrentLevel).GetObjectPool();
        // Pool objects are numbered 36 past the kind; for example, kind 2 takes object 38.
        Destructible obj = (Destructible)pool.GetLockObject(36 + kind);
        obj.LocalPosition = localPos;
        obj.Visible = true;
        obj.SetTilePosition(tilePos);
        obj.SetPreviousPosition(previousPos);
        obj.SetDirection((byte)kind);
        GameDataStorage.BinaryState.tiles[tilePos.X][tilePos.Y].SetMargin((byte)8);
        this.GetObjects().Add(obj);
        ((GardenLevel)this.GetLevelManager().CurrentLevel).AddCollider(obj);
        this.GetLevelManager().CurrentLevel.LayerObjectsList.Add(obj);
        // These run last because they read the tile position set above. PlatformHero.Selection,
        // for example, seeds its loot and appearance from it.
        obj.Selection(level);
        obj.Progress(level);
        obj.Intensity(level);
        return obj;
    }

    /// <summary>
    /// Spawns an object at the position of its tile.
    /// </summary>
    public Destructible Spawn(int kind, Point tilePos, Point previousPos, int level)
    {
        // Places the object at its tile's pixel origin: with a tile size of 32, tile (3, 2) gives
        // (96, 64).
        return this.Spawn(kind, tilePos, previousPos, level, new Vector2(tilePos.X * this.GetLevelManager().GetTileSize(), tilePos.Y * this.GetLevelManager().GetTileSize()));
    }

    /// <summary>
    /// Splits a group kind into movers and spawns them around the position.
    /// </summary>
    public void SpawnGroup(int kind, Point tilePos, Point previousPos, int level, Vector2 localPos)
    {
        int largeCount = 0;
        int smallCount = 0;
        EnemyMover.SplitTile((TileSymbol)kind, ref largeCount, ref smallCount);
        for (int i = 0; i < largeCount; i++)
        {
            // Large and small movers both count i from 0, so they share the same offsets from
            // Directions, which needs at least as many entries as the larger count.
            this.SpawnMover(MoverKind.Large, tilePos, previousPos, level, i, localPos + EnemyMover.Directions[i]);
        }

        for (int i = 0; i < smallCount; i++)
        {
            this.SpawnMover(MoverKind.Small, tilePos, previousPos, level, i, localPos + EnemyMover.Directions[i]);
        }
    }

    /// <summary>
    /// Queues an object for removal.
    /// </summary>
    public void QueueRemoval(Destructible obj)
    {
        // Duplicates are skipped so that Update unlocks and unregisters each object only once.
        if (!this.m_toRemove.Contains(obj))
        {
            this.m_toRemove.Add(obj);
        }
    }

    /// <summary>
    /// Removes an object that left the view. Its state goes back on its tile, so the chunk spawns
    /// it again when it loads.
    /// </summary>
    public void Despawn(Destructible obj)
    {
        obj.PersistState();
        this.QueueRemoval(obj);
    }

    /// <summary>
    /// Removes an object and plays a sound.
    /// </summary>
    public void RemoveWithSound(Destructible obj)
    {
        this.QueueRemoval(obj);
        MusicPlayer.Audio.PlaySoundEffect(52);
    }

    /// <summary>
    /// Queues an object to spawn on the next update.
    /// </summary>
    public void QueueSpawn(TileInfo info)
    {
        this.m_pending.Add(info);
    }

    public override void ActivateObject(HazardCollider hazard)
    {
        base.ActivateObject(hazard);
        // Hazards become level colliders when they are activated, and OnObjectRecycled takes them
        // off again.
        this.GetLevel().AddCollider(hazard);
    }

    public override void RemoveObjectWithSound(HazardCollider hazard)
    {
        base.RemoveObjectWithSound(hazard);
    }

    /// <summary>
    /// Spawns queued objects, removes objects outside the view and updates the base manager.
    /// </summary>
    public bool Update(GameTime gameTime)
    {
        Rectangle view = this.GetLevelManager().GetViewRect();
        foreach (TileInfo info in this.m_pending)
        {
            this.Spawn(info.Id, info.Origin, info.Size, info.Layer, info.Offset);
        }

        this.m_pending.Clear();
        Rectangle paddedBounds, bounds;
        foreach (Destructible obj in this.GetObjects())
        {
            // Objects whose previous position lies in the world info get bounds grown by the grid
            // padding on each side, so they leave only after moving that far past the view. For
            // example, a 32×32 texture at (100, 50) with padding 16 becomes (84, 34, 64, 64).
            // Other objects are tested on their exact bounds.
            if (this.GetLevelManager().GetWorldInfo().Contains(obj.GetPreviousPosition()))
            {
                paddedBounds = obj.PictureTex.Bounds;
                paddedBounds.Offset(obj.WorldPosition);
                paddedBounds.Inflate(GridLayout.PaddedWidth, GridLayout.PaddedHeight);
                if (!view.Intersects(paddedBounds))
                {
                    // Despawn only queues the object, because removing it from the list here would
                    // break the enumeration.
                    this.Despawn(obj);
                }
            }
            else
            {
                bounds = obj.PictureTex.Bounds;
                bounds.Offset(obj.WorldPosition);
                if (!view.Intersects(bounds))
                {
                    this.Despawn(obj);
                }
            }
        }

        GamePoolLoader pool;
        // Each queued object leaves the list, returns to the pool, and is taken off the collider
        // and layer lists, undoing what Spawn registered.
        foreach (Destructible obj in this.m_toRemove)
        {
            this.GetObjects().Remove(obj);
            pool = this.GetLevel().GetObjectPool();
            pool.UnlockObject(obj);
            this.GetLevel().RemoveCollider(obj);
            this.GetLevel().LayerObjectsList.Remove(obj);
        }

        this.m_toRemove.Clear();
        base.Update(gameTime);
        return true;
    }

    public override void OnObjectRecycled(HazardCollider hazard)
    {
        this.GetLevel().RemoveCollider(hazard);
    }

    public List<Destructible> GetObjects()
    {
        return this.m_objects;
    }

    public void SetObjects(List<Destructible> objects)
    {
        this.m_objects = objects;
    }

    public DungeonLevelManager GetLevelManager()
    {
        return this.m_levelManager;
    }

    public void SetLevelManager(DungeonLevelManager levelManager)
    {
        this.m_levelManager = levelManager;
    }

    #endregion Public Methods and Operators

    #region Methods

    /// <summary>
    /// Spawns a mover and throws it in a random direction.
    /// </summary>
    private void SpawnMover(MoverKind kind, Point tilePos, Point previousPos, int level, int index, Vector2 localPos)
    {
        // MoverKind values must lie outside 10 to 34; otherwise Spawn returns null instead of an
        // EnemyMover.
        EnemyMover mover = (EnemyMover)this.Spawn((int)kind, tilePos, previousPos, level, localPos);
        BouncingPositionUpdater updater = (BouncingPositionUpdater)mover.PositionUpdater;
        // Even indices get an angle of 1/40 to 39/40 of π, and odd ones the negative of that. For
        // example, an even mover rolling 20 gets π/2, so its speed is HighWeights[kind] times (0,
        // 1).
        double angle = index % 2 == 0
            ? GameTuning.RandomSource.Next(1, 40) * 3.1415927f / 40f
            : -GameTuning.RandomSource.Next(1, 40) * 3.1415927f / 40f;
        updater.Speed = GameTuning.HighWeights[(int)mover.GetKind()] * new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle));
    }

    #endregion Methods
}
