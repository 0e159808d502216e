/*
 * Defines a plain frame-data container and a tracker that defers adding and removing level
 * platforms. Track calls write the board slot at once and queue the object. The tracker's Update
 * later removes queued collidables from the level, builds pooled textured platforms for queued
 * placements, clears both queues and runs the base update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using PlatformBase;
using Microsoft.Xna.Framework.Graphics;
using Base;
using Microsoft.Xna.Framework.Input;

internal struct FrameSet
{
    public string[] Names;
    public string[] Labels;
    public Vector2[] Origins;
    public string[] Captions;
    public Vector2[] Anchors;
    public string[] Keys;
    public Vector2[] Offsets;
    public string[][] Frames;
    public Vector2[][] Cells;

    /// <summary>
    /// Stores the array references as given; no arrays are copied.
    /// </summary>
    public FrameSet(string[] Names, string[] Labels, Vector2[] Origins, string[] Captions, Vector2[] Anchors, string[] Keys, Vector2[] Offsets, string[][] Frames, Vector2[][] Cells)
    {
        this.Names = Names;
        this.Labels = Labels;
        this.Origins = Origins;
        this.Captions = Captions;
        this.Anchors = Anchors;
        this.Keys = Keys;
        this.Offsets = Offsets;
        this.Frames = Frames;
        this.Cells = Cells;
    }
}

public sealed class PhysicsObjectTracker : ObjectManager
{
    List<PlatformBase.Collidable> PlatformsToRemove;
    List<Placement> PlatformsToAdd;

    public PhysicsObjectTracker(GardenLevel TheLevel)
        : base(TheLevel)
    {
        PlatformsToRemove = new List<Collidable>();
        PlatformsToAdd = new List<Placement>();
    }
    /// <summary>
    /// Duplicates are ignored. The object must be a Movable, and its tile is found from its centre,
    /// world position plus half a tile, rather than its corner.
    /// </summary>
    public void Track(PlatformBase.Collidable ThePlatform)
    {
        if (!PlatformsToRemove.Contains(ThePlatform))
        {
            Point ItemWP = (ThePlatform as Movable).WorldPosition;
            Point BoardPosition = DungeonLevelManager.ToTileCoordinate(new Point(ItemWP.X + DungeonLevelManager.TileSize / 2, ItemWP.Y + DungeonLevelManager.TileSize / 2));
            GameDataStorage.BinaryState.tiles[BoardPosition.X][BoardPosition.Y].SetSlot(BlockType.None);
            PlatformsToRemove.Add(ThePlatform);
        }
    }

    /// <summary>
    /// The board slot takes the placement's kind immediately; the visible platform appears only at
    /// the next Update.
    /// </summary>
    public void Track(Placement TheBoardOccupier)
    {
        if (!PlatformsToAdd.Contains(TheBoardOccupier))
        {
            GameDataStorage.BinaryState.tiles[TheBoardOccupier.Position.X][TheBoardOccupier.Position.Y].SetSlot(TheBoardOccupier.Kind);
            PlatformsToAdd.Add(TheBoardOccupier);
        }
    }

    /// <summary>
    /// Declared with new, so it runs only when called through a PhysicsObjectTracker reference; a
    /// call through an ObjectManager reference reaches the base Update instead.
    /// </summary>
    public new bool Update(GameTime gameTime)
    {
        foreach (PlatformBase.Collidable TheCollidable in PlatformsToRemove)
        {
            (GetLevel().CurrentBankManager as DungeonLevelManager).RemoveFromLevel(TheCollidable);
        }
        PlatformsToRemove.Clear(); 

        // Removals are applied before additions within one Update.
        foreach (Placement TheBO in PlatformsToAdd)
        {
            GamePoolLoader ThePool = GetLevel().GetObjectPool();
            TexturedPlatform TheP = ThePool.GetLockObject(8) as TexturedPlatform;
            // The pooled object is detached from any parent and placed at the placement tile's
            // world position.
            TheP.Parent = null;
            Point Temp = DungeonLevelManager.ToWorldPosition(TheBO.Position);
            TheP.LocalPosition = new Vector2(Temp.X, Temp.Y);
            TheP.PictureTex = ThePool.GetEditorTexture(TheBO.Kind);
            const int JunkInt = 0;
            TheP.Progress(JunkInt);
            (GetLevel().CurrentBankManager as DungeonLevelManager).AddToLevel(TheP);
        }
        PlatformsToAdd.Clear();
        return base.Update(gameTime);
    }

    public override void RemoveObjectWithSound(HazardCollider TheHazard)
    {
        base.RemoveObjectWithSound(TheHazard);
    }
}
