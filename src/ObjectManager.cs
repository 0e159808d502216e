/*
 * Manages the lifetime of pooled HazardCollider objects in a GardenLevel. SpawnObject takes an
 * object from the level pool and queues it; Update then activates queued objects, queues for
 * removal any that left the view rectangle or moved beyond their allowed distance from their spawn
 * offset, and finally unlocks removed objects back to the pool and drops them from the active list
 * and the level's layer list. Additions and removals go through pending lists so the active list
 * is not changed while it is being enumerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using Base;

using PlatformBase;

public class ObjectManager : IUpdatable
{
    GardenLevel m_Level;
    List<HazardCollider> m_LocalDyns = new List<HazardCollider>();
    protected List<HazardCollider> pendingAdditions = new List<HazardCollider>();
    protected List<HazardCollider> pendingRemovals  = new List<HazardCollider>();
    /// <summary>
    /// Inclusive effect ranges indexed by an object's kind; kinds 0, 1 and 2 have a range and any
    /// higher kind plays nothing.
    /// </summary>
    static int[][] m_AllowedSoundRange = new int[][]
    {
        new int[]{ 5, 9 },
        new int[]{ 15, 19 },
        new int[]{ 25, 29 }
    };

    public ObjectManager(GardenLevel llevel)
    {
        m_Level = llevel;
    }

    public virtual void ActivateObject(HazardCollider dyn)
    {
        GetActiveObjects().Add(dyn);
        m_Level.LayerObjectsList.Add(dyn);
    }

    public virtual void RemoveObjectWithSound(HazardCollider dyn)
    {
        QueueRemoval(dyn);

        int js = (int)dyn.GetKind();

        if (js < m_AllowedSoundRange.Length)
        {
            int s1 = m_AllowedSoundRange[js][0];
            int s2 = m_AllowedSoundRange[js][1];
            int sl = s2 - s1 + 1;
            // For kind 1, s1 = 15 and sl = 5, so the current millisecond modulo 5 picks an effect
            // from 15 to 19.
            MusicPlayer.Audio.PlaySoundEffect(s1 + (DateTime.Now.Millisecond % sl));
        }
    }
    
    public virtual bool Update(GameTime gt)
    {
        Rectangle o_cb = ((DungeonLevelManager)m_Level.CurrentBankManager).GetViewRect();

        // Runs first so objects spawned since the last update are culled in this same pass.
        foreach (HazardCollider dyn in pendingAdditions)
            ActivateObject(dyn);

        pendingAdditions.Clear();

        Point pos;
        Vector2 center;

        foreach (HazardCollider local_dyn in GetActiveObjects())
        {
            pos = local_dyn.WorldPosition;

            if (!o_cb.Contains(pos))
            {
                QueueRemoval(local_dyn);
                continue;
            }

            center = local_dyn.GetOffset();

            // Squared distances avoid a square root. SpawnObject stores the spawn position as the
            // offset and cz as the angle, so GetAngle acts as a maximum distance: spawned at (0,
            // 0) with 100, an object at (60, 90) is removed since 3600 + 8100 > 10000.
            if ((pos.X - center.X) * (pos.X - center.X) + (pos.Y - center.Y) * (pos.Y - center.Y) > local_dyn.GetAngle() * local_dyn.GetAngle())
                QueueRemoval(local_dyn);
        }

        GamePoolLoader ts;

        foreach (HazardCollider dyn in pendingRemovals)
        {
            GetActiveObjects().Remove(dyn);

            ts = m_Level.GetObjectPool();

            ts.UnlockObject(dyn);
            // Hook called after the object is back in the pool; the base version does nothing.
            OnObjectRecycled(dyn);

            m_Level.LayerObjectsList.Remove(dyn);
        }

        pendingRemovals.Clear();

        return true;
    }

    public virtual void OnObjectRecycled(HazardCollider kinc)
    {
    }

    public HazardCollider SpawnObject(TileKind clust, Vector2 sourcePos, Vector2 speed, float cz)
    {
        var tsl = m_Level.GetObjectPool();
        var dyn = (HazardCollider)tsl.GetLockObject((int)clust);
        var dyn_phx = dyn.PositionUpdater as VelocityPositionUpdater;
        // Only a VelocityPositionUpdater receives the speed; with any other updater the speed
        // argument has no effect.
        if (dyn_phx != null)
            dyn_phx.SetVelocity(speed);
        dyn.SetOffset(sourcePos);
        dyn.SetAngle(cz);
        dyn.LocalPosition = sourcePos;

        pendingAdditions.Add(dyn);
        return dyn;
    }

    public void QueueRemoval(HazardCollider dyn)
    {
        // The check keeps an object from being unlocked twice when both RemoveObjectWithSound and
        // the culling loop queue it.
        if(!pendingRemovals.Contains(dyn))
            pendingRemovals.Add(dyn);
    }

    public GardenLevel GetLevel()
    {
        return m_Level;
    }

    public void SetLevel(GardenLevel level)
    {
        this.m_Level = level;
    }

    public List<HazardCollider> GetActiveObjects()
    {
        return m_LocalDyns;
    }

    public void SetActiveObjects(List<HazardCollider> listKinc)
    {
        this.m_LocalDyns = listKinc;
    }
}
