using System.Collections.Generic;
using Base;
using Microsoft.Xna.Framework;

/// <summary>
/// Spawns items from templates into a level and retires them, queuing both so the level's lists
/// change only inside Update. Each spawn takes an item from the level's object pool, places it,
/// sets its gravity updater's position and speed, and queues it in pendingAdd. Update moves queued
/// items into the active list and into the level's collider and layer lists, queues the
/// earliest-added actives beyond the cap of 20, and then takes every queued item out of the active
/// list and the level and unlocks it in the pool. SpawnCounter is static, so every manager shares
/// one chance counter.
/// </summary>
public sealed class SpawnManager : IUpdatable
{
    /// <summary>
    /// Shared by all instances and read only by SpawnChance, where it cycles from 0 up to chance
    /// minus 1.
    /// </summary>
    public static int SpawnCounter;
    private GardenLevel level;
    private List<PlatformItem> activeObjects;
    protected List<PlatformItem> pendingRemoval;
    protected List<PlatformItem> pendingAdd;
    /// <summary>
    /// Update trims the active list back to this count.
    /// </summary>
    private int maxActiveObjects = 20;

    public SpawnManager(GardenLevel level)
    {
        this.level = level;
        activeObjects = new List<PlatformItem>();
        pendingRemoval = new List<PlatformItem>();
        pendingAdd = new List<PlatformItem>();
    }

    public void SpawnAt(ILookupProvider template, Vector2 position, Vector2 velocity)
    {
        PlatformItem item = template.GetItem(GetLevel().GetObjectPool());
        item.SetItemTemplate(template);
        item.LocalPosition = position;
        // The cast assumes the template also implements IDescriptibleBase, and it throws
        // InvalidCastException otherwise.
        item.PictureTex = ((IDescriptibleBase)item.GetItemTemplate()).GetThumbnail();
        BoundedGravityUpdater updater = (BoundedGravityUpdater)item.PositionUpdater;
        updater.Position = position;
        updater.Speed = velocity;
        // The item joins the level only on the next Update.
        pendingAdd.Add(item);
    }

    public void SpawnRandom(ILookupProvider template, Vector2 position, int horizontalBias)
    {
        // Next(7) gives 0 to 6, so with a bias of 0 speedX falls in -3..3 and then -9..9 after
        // scaling; Next(4) gives speedY in -6..-3 and then -12..-6, so the vertical speed is
        // always negative. For example, rolls of 5 and 2 with a bias of 1 give (3*3, -5*2) = (9,
        // -10).
        int speedX = GameTuning.RandomSource.Next(7) - 3 + horizontalBias;
        int speedY = -GameTuning.RandomSource.Next(4) - 3;
        speedX *= 3;
        speedY *= 2;
        SpawnAt(template, position, new Vector2(speedX, speedY));
    }

    public void SpawnChance(int chance, ILookupProvider template, Vector2 position)
    {
        // A chance of zero or less never spawns and leaves the counter as it is, which also keeps
        // zero out of the modulo.
        if (chance <= 0)
        {
            return;
        }
        // This wraps the counter back below chance; for example, with chance 4 a counter of 3
        // becomes 4 and then 0. Matching one random value in 0..chance-1 gives one spawn per
        // chance calls on average.
        if (++SpawnCounter >= chance)
        {
            SpawnCounter %= chance;
        }
        bool spawn = GameTuning.RandomSource.Next(chance) == SpawnCounter;
        if (spawn)
        {
            SpawnRandom(template, position, 0);
        }
    }

    public void Remove2(PlatformItem item)
    {
        // Removal is only queued here and happens on the next Update.
        QueueForRemoval(item);
    }

    public bool Update(Microsoft.Xna.Framework.GameTime gameTime)
    {
        foreach (PlatformItem item in pendingAdd)
        {
            AddActive(item);
        }
        pendingAdd.Clear();

        // For example, 23 active items give an excess of 3, so the first three in the list are
        // queued.
        int excess = GetActiveObjects().Count - maxActiveObjects;
        if (excess > 0)
        {
            foreach (PlatformItem item in GetActiveObjects())
            {
                QueueForRemoval(item);
                if (--excess <= 0)
                {
                    break;
                }
            }
        }

        // This runs after the adds and the trim, so an item added and queued in the same Update
        // leaves in that same call.
        foreach (PlatformItem item in pendingRemoval)
        {
            GetActiveObjects().Remove(item);
            GamePoolLoader pool = GetLevel().GetObjectPool();
            pool.UnlockObject(item);
            GetLevel().RemoveCollider(item);
            GetLevel().LayerObjectsList.Remove(item);
        }
        pendingRemoval.Clear();
        return true;
    }

    private void AddActive(PlatformItem item)
    {
        GetActiveObjects().Add(item);
        GetLevel().AddCollider(item);
        GetLevel().LayerObjectsList.Add(item);
        // Plays a sound each time an item joins the level.
        MusicPlayer.Audio.PlaySoundEffect(65);
    }

    public void QueueForRemoval(PlatformItem item)
    {
        // Keeps each item in the queue once, so the removal loop unlocks it and detaches it only
        // one time.
        if (!pendingRemoval.Contains(item))
        {
            pendingRemoval.Add(item);
        }
    }

    public GardenLevel GetLevel()
    {
        return level;
    }

    public void SetLevel(GardenLevel value)
    {
        level = value;
    }

    public List<PlatformItem> GetActiveObjects()
    {
        return activeObjects;
    }

    public void SetActiveObjects(List<PlatformItem> value)
    {
        activeObjects = value;
    }
}
