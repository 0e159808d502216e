/*
 * Builds the objects for one sector's layer at construction, choosing the build by the sector's
 * payload type. Load registers that sector's parameters with the header of
 * GameDataStorage.BinaryState, and Unload removes them. The bank is unloaded once its sector
 * bounds leave the view rectangle.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Base;
using PlatformBase; 
using Point = Microsoft.Xna.Framework.Point;
using PlatformBaseDataTypes;

public sealed class PlatformLayer : LevelContentBank
{
    private CellCollection m_sectorsManager;
    private CellInfo m_platformSectorParams;

    public PlatformLayer(DungeonLevelManager screen, CellInfo theSectorParams)
        : base(screen)
    {
        // GameDataStorage.BinaryState must be loaded before any layer is constructed.
        m_sectorsManager = GameDataStorage.BinaryState.header;
        m_platformSectorParams = theSectorParams;

        InitSectorsLayer();
    }


    private void InitSectorsLayer()
    {
        // Payloads other than these two cases add no objects, so the layer stays empty.
        switch (m_platformSectorParams.Payload)
        {
            case ESectorType.foodAnimation:
                {
                    int ItemsCounts = 16;
                    float firstDistToMainTurret = 0;

                    for (int n = 0; n < ItemsCounts; n++)
                    {
                        CircularPlatform foodItem = (CircularPlatform)GetPool().GetLockObject(120);
                        // The sector parameters must be CircularMotionData, or this cast throws.
                        // Every item starts from the same motion parameters.
                        CircularPositionUpdaterParams foodItemCircPosUpdateParams = new CircularPositionUpdaterParams(((CircularMotionData)m_platformSectorParams).MotionParams);

                        // The 16 items are spaced evenly round the circle in steps of 2π/16, which
                        // is 22.5°, so item 3 starts at 3π/8.
                        foodItemCircPosUpdateParams.StartAngle = ((float)n) * 2.0f * MathHelper.Pi / (ItemsCounts);
                        if (n == 0) // Save the first item dist
                        {
                            firstDistToMainTurret = foodItemCircPosUpdateParams.DistanceToParentPivot;
                        }
                        // Even items turn clockwise at the first item's distance, and odd items
                        // turn counter-clockwise two tiles farther out. For example, item 3 sits
                        // at firstDist + 2 × TileSize.
                        foodItemCircPosUpdateParams.CircularPlatformType = (n % 2 == 0 ? ECircularPlatformType.clockwise : ECircularPlatformType.counterClockwise);
                        foodItemCircPosUpdateParams.DistanceToParentPivot = firstDistToMainTurret + (n % 2 == 0 ? 0 : 2.0f * DungeonLevelManager.TileSize);

                        ((CircularPositionUpdater)foodItem.PositionUpdater).Set(foodItemCircPosUpdateParams);
                        foodItem.Parent = GamePoolLoader.PrimaryMarker;
                        foodItem.Progress(0);

                        this.LayerObjectsList.Add(foodItem);
                    }
                    break;
                }

            case ESectorType.sectorParallax:
                {
                    PlatformGroup sectorParallax =
                        (PlatformGroup)GetPool().GetLockObject(174);

                    sectorParallax.AttachMover(GamePoolLoader.SecondaryMarker);

                    this.LayerObjectsList.Add(sectorParallax);

                    Point pos = GamePoolLoader.SecondaryMarker.WorldPosition;
                    byte currentSector = DungeonLevelManager.GetTileValueAt(pos);
                    byte sector2 = DungeonLevelManager.GetTileValueAt(new Point(pos.X + 3000, pos.Y));

                    // Uses the larger of two tile values: the one at the marker's position and the
                    // one 3000 units to its right. Values 2 and 5 give 5, which drives both
                    // Progress and Selection.
                    int z = currentSector > sector2 ? currentSector : sector2;

                    sectorParallax.Progress(z);
                    sectorParallax.Selection(z);

                    break;
                }
        }
    }


    public override bool IsBankToUnload()
    {
        // CurrentBankManager must be a DungeonLevelManager, or this cast throws.
        return ((DungeonLevelManager)CurrentBankManager).IsOutsideViewRect(GetBounds());
    }

    public override void Unload()
    {
        // The base runs first on both Unload and Load, and then the sector parameters are
        // forwarded to the header.
        base.Unload();
        m_sectorsManager.UnloadPlatformSectorParams(m_platformSectorParams);
    }

    public override void Load()
    {
        base.Load();
        m_sectorsManager.LoadPlatformSectorParams(m_platformSectorParams);
    }

    public Rectangle GetBounds()
    {
        return m_platformSectorParams.Bounds;
    }
}
