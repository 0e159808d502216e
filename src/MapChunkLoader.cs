/*
 * Builds the contents of one map chunk. The constructor stores the manager's GridLayout and the
 * chunk point, then walks every tile of that chunk in the shared tile grid and turns each ItemData
 * into pooled objects that are added to LayerObjectsList. A cell can get a background texture, and
 * then one branch of an else-if chain on slot, sheet row and sheet column runs; sheet-column
 * obstacles go through SpawnTileObject and the Create methods. The Load and Unload overrides
 * record the chunk's state in the GridLayout.
 */
using System;
using Microsoft.Xna.Framework;
using Base;
using PlatformBase;
using PlatformBaseDataTypes;

public sealed class MapChunkLoader : LevelContentBank
{
    GridLayout layout;
    Point loadPoint;

    public MapChunkLoader(DungeonLevelManager cbm, Point point, EmptyMarker marker)
        : base(cbm)
    {
        layout = ((DungeonLevelManager)CurrentBankManager).GetWorldInfo();
        loadPoint = point;

        // This private Load(Point) fills the chunk; the parameterless Load override below only
        // marks the chunk as loaded in the layout.
        Load(point);
    }

    #region Fill LayerObjectList

    private void Load(Point point)
    {
        DungeonLevelManager gbm = (DungeonLevelManager)CurrentBankManager;

        GridLayout.GetCellOrigin(point);

        Point countPos = Point.Zero;
        Vector2 posv = Vector2.Zero;

        // The chunk covers ColumnCount by RowCount tiles, so for chunk (2,1) x runs from
        // 2·ColumnCount to 3·ColumnCount−1 and y runs from RowCount to 2·RowCount−1. The grid is
        // indexed [x][y].
        for (int x = point.X * GridLayout.ColumnCount; x < (point.X + 1) * GridLayout.ColumnCount; x++)
        {
            for (int y = point.Y * GridLayout.RowCount; y < (point.Y + 1) * GridLayout.RowCount; y++)
            {
                ItemData e = DungeonLevelManager.GetTileGrid()[x][y];

                posv.X = x * gbm.GetTileSize();
                posv.Y = y * gbm.GetTileSize();


                // A frame count of 10 skips the background, and any other count picks pool key 177
                // plus the count, so 3 gives 180. This step runs whatever the branches below do.
                if (e.GetFrameCount() != 10)
                {
                    TextureContainer cont = (TextureContainer)GetPool().GetLockObject(177 + e.GetFrameCount());
                    cont.LocalPosition = posv;
                    LayerObjectsList.Add(cont);
                }

                // A non-zero slot makes a platform, and because it heads the else-if chain, the
                // sheet row and column branches are then skipped for this cell.
                if ((int)e.GetSlot() != 0)
                {
                    TexturedPlatform m = null;
                    if (e.GetSlot() == BlockType.ElectricBlock01)
                    {
                        m = (AnimatedPlatform2)GetPool().GetLockObject(15);
                        // Progress gets the next zone index unless the value is already the last
                        // one: with 4 zones, 1 gives 2 and 3 stays 3. Selection still gets the raw
                        // value.
                        int index = (int)(e.GetMinValue() < DungeonLevelManager.GetZoneCount() - 1 ? e.GetMinValue() + 1 : e.GetMinValue());
                        m.Progress(index);
                        ((ISelectionProvider)m).Selection((int)(e.GetMinValue()));
                    }
                    else
                    {
                        // Slots 66 to 80 map to CompactElement00 and all others to
                        // CompactElement01. The enum value doubles as the pool key, and the slot
                        // picks the editor texture.
                        TileKind tzpe = GetTypeOfCompactBox(e);
                        m = (TexturedPlatform)GetPool().GetLockObject((int)tzpe);
                        m.PictureTex = GetPool().GetEditorTexture(e.GetSlot());

                        int textureNumber = 0;
                        m.Progress(textureNumber);
                    }


                    m.LocalPosition = posv;
                    LayerObjectsList.Add(m);
                }
                else if (e.GetSheetRow() != 54)
                {
                    // Reached only when the slot is 0 and the sheet row is not 54. Row 52 places
                    // nothing, and rows 46 to 50 go to PlaceTreasureMarker, which claims them even
                    // when it places nothing.
                    if (e.GetSheetRow() != 52 && !PlaceTreasureMarker(e, posv))
                    {
                        // Rows 36 to 44 whose flag at index row−36 is set are rewritten 9 lower
                        // before the checks below: row 40 with flag 4 set becomes 31.
                        if (e.GetSheetRow() >= 36 && e.GetSheetRow() <= 44 && GardenLevel.GetFlags()[e.GetSheetRow() - 36])
                        {
                            e.SetSheetRow((byte)(e.GetSheetRow() - 9));
                        }
                        // Rows 18 to 26 pass only when the min value equals
                        // GardenLevel.GetFirstUnsetIndex(); every other row passes.
                        if (e.GetSheetRow() < 18 || e.GetSheetRow() > 26 || e.GetMinValue() == GardenLevel.GetFirstUnsetIndex())
                        {

                            if (e.GetSheetRow() == 6 && (int)GetHero().GetHelpMode() != 0)
                            {
                                posv += GardenLevel.gravity;
                            }

                            // The pool key is 58 plus the row, so row 7 gives 65. The cast throws
                            // if that pooled object is not a Movable.
                            Movable m = (Movable)GetPool().GetLockObject(58 + e.GetSheetRow());
                            m.LocalPosition = posv;

                            if (e.GetSheetRow() == 1)
                            {
                                ((TreasureChestActor)m).OwnerChest(((GardenLevel)gbm.CurrentLevel).GetLeftGate());
                            }
                            else if (e.GetSheetRow() == 7)
                            {
                                ((HelpSignActor)m).LinkedData(((GardenLevel)gbm.CurrentLevel).GetLeftSpawner());
                            }
                            else if (e.GetSheetRow() >= 8 && e.GetSheetRow() <= 17)
                            {
                                SpawnerActor transp = (SpawnerActor)m;
                                // Rows 13 to 17 start active, and rows 8 to 12 start inactive and
                                // receive the min value as their wave. All of them get grid
                                // coordinates, not pixel positions.
                                if (e.GetSheetRow() >= 13 && e.GetSheetRow() <= 17)
                                {
                                    transp.SetActive(true);
                                }
                                else
                                {
                                    transp.SetActive(false);
                                    int el = e.GetMinValue();
                                    transp.SpawnWave(el);
                                }

                                transp.SetTilePosition(new Point(x, y));
                            }
                            else if (e.GetSheetRow() >= 18 && e.GetSheetRow() <= 26)
                            {
                                GameConfig vineG = (GameConfig)m;
                                vineG.SetGardenPosition(new Point(x, y));
                            }

                            LayerObjectsList.Add(m);
                        }
                    }
                }
                else if (e.GetSheetColumn() != 58)
                {
                    // Reached for sheet row 54 with any sheet column but 58.
                    SpawnTileObject(ref e, gbm, x, y, posv);
                }
                else
                {
                    // For column 58, width, height and margin each add an object unless they hold
                    // the skip value (10, 10 and 8). Width picks pool key 16 plus the width and
                    // height picks 26 plus the height; both objects get grid coordinates.
                    if (e.GetWidth() != 10)
                    {
                        PickupActor2 bvf = (PickupActor2)GetPool().GetLockObject(16 + e.GetWidth());
                        bvf.LocalPosition = posv;
                        bvf.SetOffsetX(x);
                        bvf.SetOffsetY(y);
                        LayerObjectsList.Add(bvf);
                    }
                    if (e.GetHeight() != 10)
                    {
                        LevelDescriptor lvf = (LevelDescriptor)GetPool().GetLockObject(26 + e.GetHeight());
                        lvf.LocalPosition = posv;
                        lvf.SetOffsetX(x);
                        lvf.SetOffsetY(y);
                        LayerObjectsList.Add(lvf);
                    }
                    if (e.GetMargin() != 8)
                    {
                        countPos.X = x;
                        countPos.Y = y;
                        // The level source handles this spawn from the margin, the cell, the chunk
                        // point and the min value; nothing is added to this loader's list here.
                        gbm.GetLevelSource().Spawn((int)e.GetMargin(), countPos, point, (int)e.GetMinValue());
                    }
                }
            }
        }
    }

    /// <summary>
    /// Rows 46 to 50 map to index 0 to 4 in both the tutorial modes and the level's decoration
    /// arrays. A marker is placed only when the hero's help mode is below that tutorial mode and
    /// the last slot of that array is still empty; the marker then fills the first empty slot. The
    /// method returns true for every row in range.
    /// </summary>
    private bool PlaceTreasureMarker(ItemData e, Vector2 posv)
    {
        if (e.GetSheetRow() >= 46 && e.GetSheetRow() <= 50)
        {
            int index = e.GetSheetRow() - 46;
            TreasureHunt.EHelpMode mode = HelpPagesScreen.GetTutorialMode(index);

            GardenLevel lb = (GardenLevel)CurrentLevel;
            Gardener h = GetHero();

            if ((int)h.GetHelpMode() < (int)mode && lb.GetDecorations()[index][lb.GetDecorations()[index].Length - 1] == null)
            {
                TexturedPlatform mv = (TexturedPlatform)GetPool().GetLockObject(8);
                mv.PictureTex = GetPool().GetEditorTexture(BlockType.BuildColorOrange);

                for (int i = 0; i < lb.GetDecorations()[index].Length; i++)
                {
                    if (lb.GetDecorations()[index][i] == null)
                    {
                        lb.GetDecorations()[index][i] = mv;
                        break;
                    }
                }


                mv.LocalPosition = posv;
                // The marker joins the current level's LayerObjectsList, not this loader's own
                // list.
                lb.LayerObjectsList.Add(mv);
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// Dispatches on sheet column: 0 to 3 go to CreateBasicProjectile, 4 to CreateSlowMover, 6 to
    /// 13 to CreateLinearMover (10 to 13 with the sliding variant), 14 to 21 to CreateEasedMover
    /// and 22 to 57 to CreateTargetedShot. Any other column, 5 included, leaves dr null.
    /// </summary>
    public void SpawnTileObject(ref ItemData e, DungeonLevelManager gbm, int x, int y, Vector2 posv)
    {
        Drawable dr = null;
        switch (e.GetSheetColumn())
        {
            case 0:
            case 1:
            case 2:
            case 3:
                dr = CreateBasicProjectile(ref e, x, y, posv);
                break;

            case 6:
            case 7:
            case 8:
            case 9:
                bool pow = false;
                dr = CreateLinearMover(ref e, x, y, posv, pow);
                break;

            case 10:
            case 11:
            case 12:
            case 13:
                bool pow2 = true;
                dr = CreateLinearMover(ref e, x, y, posv, pow2);
                break;


            case 14:
            case 15:
            case 16:
            case 17:
            case 18:
            case 19:
            case 20:
            case 21:
                dr = CreateEasedMover(ref e, x, y, posv);
                break;

            case 4:
                dr = CreateSlowMover(ref e, x, y, posv);
                break;

            case 22:
            case 23:
            case 24:
            case 25:
            case 26:
            case 27:
            case 28:
            case 29:
            case 30:
            case 31:
            case 32:
            case 33:
            case 34:
            case 35:
            case 36:
            case 37:
            case 38:
            case 39:
            case 40:
            case 41:
            case 42:
            case 43:
            case 44:
            case 45:
            case 46:
            case 47:
            case 48:
            case 49:
            case 50:
            case 51:
            case 52:
            case 53:
            case 54:
            case 55:
            case 56:
            case 57:
                dr = CreateTargetedShot(ref e, x, y, posv, gbm);
                break;
        }

        // Each created object gets the min value as Progress, and also as Selection when it
        // implements ISelectionProvider. The IProgressControl cast throws for any object that
        // lacks that interface.
        if (dr != null)
        {
            ((IProgressControl)dr).Progress((int)e.GetMinValue());
            if (dr is ISelectionProvider)
            {
                ((ISelectionProvider)dr).Selection((int)e.GetMinValue());
            }
            LayerObjectsList.Add(dr);
        }
    }

    #endregion

    #region Get Rotatable Platform

    private TileKind GetTypeOfCompactBox(ItemData me)
    {
        if ((int)me.GetSlot() >= 66 && (int)me.GetSlot() <= 80)
            return TileKind.CompactElement00;
        else
            return TileKind.CompactElement01;
    }

    /// <summary>
    /// The pool key is 115 plus the column, and the object is centred by adding half a tile. Speed
    /// is the max value over 10, so 30 gives 3.
    /// </summary>
    public Drawable CreateBasicProjectile(ref ItemData me, int x, int y, Vector2 pos)
    {
        int tileSize = DungeonLevelManager.TileSize;
        SpinningPlatform m = (SpinningPlatform)GetPool().GetLockObject(115 + me.GetSheetColumn());
        m.LocalPosition = pos + new Vector2(tileSize / 2, tileSize / 2);
        m.Speed = (float)(me.GetMaxValue() / 10);
        return m;
    }

    /// <summary>
    /// The end point lies one tile from pos in the column's direction: column 6 at (64,128) with
    /// tile size 32 ends at (64,96). The sliding variant shifts both ends by
    /// SlidingPlatform.DiagonalSpeed, which keeps the path length. The updater gets twice the max
    /// value in the slot where CreateSlowMover passes climbSpeed.
    /// </summary>
    public Drawable CreateLinearMover(ref ItemData me, int x, int y, Vector2 pos, bool cubeInheritFormat)
    {
        Vector2 realPos = pos;
        Vector2 gp = pos;


        int shDist = DungeonLevelManager.TileSize;
        GetLastPosVector((TileBehavior)me.GetSheetColumn(), pos, ref gp, shDist);


        TexturedPlatform m = null;

        if (cubeInheritFormat)
        {
            m = (SlidingPlatform)GetPool().GetLockObject(115 + me.GetSheetColumn());
            realPos += SlidingPlatform.DiagonalSpeed;
            gp += SlidingPlatform.DiagonalSpeed;
        }
        else
        {
            m = (LinearMovingPlatform)GetPool().GetLockObject(115 + me.GetSheetColumn());
        }
        m.LocalPosition = realPos;

        LinearPositionUpdaterParams mUp = new LinearPositionUpdaterParams(realPos, me.GetMaxValue() * 2, realPos, gp, true);
        ((LinearPositionUpdater)m.PositionUpdater).Set(mUp);
        return m;
    }

    public Drawable CreateEasedMover(ref ItemData me, int x, int y, Vector2 pos)
    {
        Vector2 realPos = pos;
        Vector2 gp = pos;

        int shDist = (DungeonLevelManager.TileSize / 2);

        GetLastPosVector((TileBehavior)me.GetSheetColumn(), pos, ref gp, shDist);
        // gp is half a tile away, and this moves the start a full tile away in the same direction.
        // Column 14 at (64,128) with tile size 32 gives gp (64,112) and a start of (64,96).
        realPos += 2 * (gp - realPos);


        PlatformObstacle m = (PlatformObstacle)GetPool().GetLockObject(115 + me.GetSheetColumn());
        m.LocalPosition = realPos;

        // Maps the max value onto 0 to 1 across the tile value range. The ratio is 0 at
        // MinTileValue, and at 0.5 it adds half of BoundRange to entry 0 and half of DistanceRange
        // to entry 3.
        float ratio = (float)(me.GetMaxValue() - DungeonLevelManager.MinTileValue) / (float)DungeonLevelManager.TileValueRange;

        int[] distributor = new int[5];
        distributor[0] = GameTuning.LowBound + (int)(GameTuning.BoundRange * ratio);
        distributor[1] = GameTuning.TimeLimit;
        distributor[2] = 100000;
        distributor[3] = GameTuning.MinDistance + (int)(GameTuning.DistanceRange * ratio);
        distributor[4] = 100000;

        WaypointUpdaterParams mUp = new WaypointUpdaterParams(realPos, (float)GameTuning.PauseDuration, realPos, gp, distributor);
        ((OscillatingPositionUpdater)m.PositionUpdater).Configure(mUp);
        return m;
    }

    /// <summary>
    /// Moves gp one shDist from pos according to the column: 6, 10, 14 and 18 go toward negative y;
    /// 8, 12, 16 and 20 toward positive y; 7, 11, 15 and 19 toward positive x; 9, 13, 17 and 21
    /// toward negative x. Other columns leave gp untouched.
    /// </summary>
    private void GetLastPosVector(TileBehavior type, Vector2 pos, ref Vector2 gp, int shDist)
    {
        int platform = (int)type;
        switch (platform)
        {
           
            case 6: gp = pos + new Vector2(0, -shDist); break;
            case 8: gp = pos + new Vector2(0, shDist); break;
            case 7: gp = pos + new Vector2(shDist, 0); break;
            case 9: gp = pos + new Vector2(-shDist, 0); break;
                   
            case 10: gp = pos + new Vector2(0, -shDist); break;
           case 14: gp = pos + new Vector2(0, -shDist); break;
           case 18: gp = pos + new Vector2(0, -shDist); break;

           case 12: gp = pos + new Vector2(0, shDist); break;
           case 16: gp = pos + new Vector2(0, shDist); break;
           case 20: gp = pos + new Vector2(0, shDist); break;

           case 11: gp = pos + new Vector2(shDist, 0); break;
           case 15: gp = pos + new Vector2(shDist, 0); break;
           case 19: gp = pos + new Vector2(shDist, 0); break;

           case 13: gp = pos + new Vector2(-shDist, 0); break;
           case 17: gp = pos + new Vector2(-shDist, 0); break;
           case 21: gp = pos + new Vector2(-shDist, 0); break;
        }
    }

    public Drawable CreateTargetedShot(ref ItemData me, int x, int y, Vector2 pos, DungeonLevelManager manager)
    {
        Vector2 shift = new Vector2(-7f, -7f);
        PositionedChaserGroup m = (PositionedChaserGroup)GetPool().GetLockObject(115 + me.GetSheetColumn());
        m.SetPosition(pos + shift);
        SpawnChainSegments(ref me, x, y, manager);
        return m;
    }

    public void SpawnChainSegments(ref ItemData me, int x, int y, DungeonLevelManager manager)
    {
        Point vecMaskShift = new Point(-10,-10);
        // Columns 22 to 57 give level 0 to 35. level/4+2 is the reach, 2 to 10, and level%4 is the
        // side; column 27 gives level 5, reach 3 and side 1.
        int level = me.GetSheetColumn() - 22;
        int lt = level / 4 + 2;
        int tripleCaseSwitch = level % 4;

        int xindic = x;
        int yindic = y;


        // The first segment goes one cell toward the side, and the second sits reach cells back
        // from it: for side 1, x becomes x+1 and xindic becomes x−2. These x and y are copies, so
        // the caller's values do not change.
        switch (tripleCaseSwitch)
        {
            case 0: y -= 1; yindic = y + lt; break;//top
            case 1: x += 1; xindic = x - lt; break;//right
            case 2: y += 1; yindic = y - lt; break;//bottom
            case 3: x -= 1; xindic = x + lt; break;//left
        }

        ItemActor m = (ItemActor)GetPool().GetLockObject(104);
        m.LocalPosition = new Vector2(
            x * manager.GetTileSize() + vecMaskShift.X,
            y * manager.GetTileSize() + vecMaskShift.Y);
        m.Selection((int)me.GetMinValue());
        LayerObjectsList.Add(m);

        // The second segment is added only where the manager reports an overhang at its cell.
        if (manager.IsOverhang(xindic, yindic))
        {
            ItemActor m2 = (ItemActor)GetPool().GetLockObject(104);
            m2.LocalPosition = new Vector2(
                xindic * manager.GetTileSize() + vecMaskShift.X,
                yindic * manager.GetTileSize() + vecMaskShift.Y);
            m2.Selection((int)me.GetMinValue());


            LayerObjectsList.Add(m2);
        }
    }

    public Drawable CreateSlowMover(ref ItemData me, int x, int y, Vector2 pos)
    {
        Vector2 startPosition = pos;
        Vector2 endPosition = Vector2.Zero;


        // When the zone kind that the min value indexes is 1 or less, ZoomMax replaces ZoomMin.
        // The min value must be a valid index into ZoneKinds.
        int climbSpeed = (int)(me.GetMaxValue() * GameTuning.ZoomMin);
        if ((int)DungeonLevelManager.ZoneKinds[(int)me.GetMinValue()] <= 1)
        {
            climbSpeed = (int)(me.GetMaxValue() * GameTuning.ZoomMax);
        }

        // SharedUtilities computes the end point. Pool key 119 below is the same key that 115 plus
        // column 4 would give.
        SharedUtilities.ComputeItemOffset(ref me, x, y, startPosition, out endPosition);

        LinearMovingPlatform m = (LinearMovingPlatform)GetPool().GetLockObject(119);
        m.LocalPosition = startPosition;

        LinearPositionUpdaterParams mUp = new LinearPositionUpdaterParams(startPosition, climbSpeed, startPosition, endPosition, true);
        ((LinearPositionUpdater)m.PositionUpdater).Set(mUp);
        return m;
    }

    #endregion

    public override bool IsBankToUnload()
    {
        return ((DungeonLevelManager)CurrentBankManager).IsOutsideView(GetChunkOrigin());
    }

    public override void Unload()
    {
        // In both Unload and Load, the base work runs before the layout marks the chunk.
        base.Unload();
        layout.MarkChunkUnloaded(loadPoint);
    }

    public override void Load()
    {
        base.Load();
        layout.MarkChunkLoaded(loadPoint);
    }

    public Point GetChunkOrigin()
    {
        return loadPoint;
    }
}
