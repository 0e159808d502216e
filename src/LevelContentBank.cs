/*
 * Ties a level bank to the level's content manager, cluster set, hero and object pool, captured
 * once at construction, and hands every unloaded Drawable back to that pool.
 */
using PlatformBase;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Base;

public class LevelContentBank : LevelBank
{
    #region Get Set

    ContentManager m_contentManager;
    ClusterSet m_globalClusterSet;
    Gardener m_hero;
    GamePoolLoader m_pool;

    #endregion

    #region Constructors

    /// <summary>
    /// The casts require the level's hero to be a Gardener and the level a GardenLevel; anything
    /// else throws InvalidCastException here.
    /// </summary>
    public LevelContentBank(DungeonLevelManager bM)
        : base(bM)
    {
        m_contentManager = CurrentLevel.CurrentContentManager;
        m_globalClusterSet = CurrentLevel.GlobalClusterSet;
        m_hero = (Gardener)CurrentLevel.CurrentHero;
        m_pool = ((GardenLevel)CurrentLevel).GetObjectPool();
    }

    #endregion

    #region XNA
    /// <summary>
    /// Return object back to pool
    /// </summary>
    public override void Unload(Drawable unloadObject)
    {
        // The object is unlocked in the pool before the base unload runs.
        GetPool().UnlockObject((Pooled)unloadObject);
        base.Unload(unloadObject);
    }

    /// <summary>
    /// Return object back to pool
    /// </summary>
    public override void Unload()
    {
        // ReleaseObject is handed to TreatValues before the base unload.
        TreatValues(ReleaseObject);
        base.Unload();
    }

    /// <summary>
    /// Pass content manager
    /// </summary>
    /// <returns></returns>
    public ContentManager GetContentManager()
    {
        return m_contentManager;
    }
    #endregion

    #region Values setters

    public ClusterSet GetClusterSet()
    {
        return m_globalClusterSet;
    }

    public Gardener GetHero()
    {
        return m_hero;
    }
    #endregion

    #region UnitEventDelegate

    public GamePoolLoader GetPool()
    {
        return m_pool;
    }

    /// <summary>
    /// Return object back to pool
    /// </summary>
    /// <param name="unloadObject"></param>
    void ReleaseObject(Drawable unloadObject)
    {
        // Every object passed here must be a Pooled, or the cast throws.
        GetPool().UnlockObject((Pooled)unloadObject);
    }
    #endregion
}
