/*
 * Gives a bouncing platform one DynamicBlockVariant, whose integer value indexes every static name
 * table and the LowWeights health factor. Both constructors let BouncingPlatform build first, then
 * SetUpVariant reloads the textures by name and replaces the position updater. SetScale damps and
 * clamps speed before the base update, and TryActivate and PersistState choose their behavior by
 * variant. A tile's block state is kept in its margin byte as 10 + variant * 5 + type, the
 * encoding SplitTile takes apart.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using PlatformBase;

public sealed partial class EnemyMover : BouncingPlatform
{
    DynamicBlockVariant m_variant;

    /// <summary>
    /// Four offsets of 30 units, ordered negative Y, positive X, positive Y, negative X.
    /// </summary>
    public static Vector2[] Directions = new Vector2[]
    {
        new Vector2(0, -30),
        new Vector2(30, 0),
        new Vector2(0, 30),
        new Vector2(-30, 0)
    };

    /// <summary>
    /// One row per variant, indexed by (int)variant; entry 0 is the still image and the whole row
    /// feeds the animation.
    /// </summary>
    public static string[][] FrameNames = new string[][]
    {
        new string[] { "", "", "", "", "", "", "", "", "", "" },
        new string[] { "", "", "", "" },
        new string[] { "", "", "", "", "", "", "", "", "", "" },
        new string[] { "", "", "", "", "", "", "", "", "", "", "", "", "", "" }
    };

    /// <summary>
    /// Same row shape as FrameNames, read for the extra sprite SetUpVariant attaches.
    /// </summary>
    public static string[][] AltFrameNames = new string[][]
    {
        new string[] { "", "", "", "", "", "", "", "", "", "" },
        new string[] { "", "", "", "" },
        new string[] { "", "", "", "", "", "", "", "", "", "" },
        new string[] { "", "", "", "", "", "", "", "", "", "", "", "", "", "" }
    };

    /// <summary>
    /// One collision image name per variant; with four entries, a variant value outside 0 to 3
    /// throws IndexOutOfRangeException when looked up.
    /// </summary>
    public static string[] CollisionNames = new string[] { "", "", "", "" };

    /// <summary>
    /// Block can be of any texture - one image!
    /// </summary>
    /// <param name="cMan"></param>
    /// <param name="orderOnScreen"></param>
    public EnemyMover(ContentManager cMan, DynamicBlockVariant variant, SpawnManager2 parentLevel, double orderOnScreen, float density, Vector2 maxSpeed, Vector2 acceleration)
        : base(cMan, GetFrameNames()[(int)variant][0], GetCollisionNames()[(int)variant], parentLevel, orderOnScreen, density, maxSpeed, acceleration)
    {
        SetUpVariant(maxSpeed, acceleration, cMan, variant);

    }

    /// <summary>
    /// Block can be of any texture - one image!
    /// But is created from texture data
    /// </summary>
    /// <param name="cMan"></param>
    /// <param name="pTex"></param>
    /// <param name="cTex"></param>
    /// <param name="cData"></param>
    /// <param name="orderOnScreen"></param>
    public EnemyMover(
        ContentManager cMan,
        Texture2D pTex,
        Texture2D cTex,
        Color[] cData,
        SpawnManager2 parentLevel,
        double orderOnScreen,
        float density,
        Vector2 maxSpeed,
        Vector2 acceleration,
        DynamicBlockVariant variant)
        : base(cMan, pTex, cTex, cData, parentLevel, orderOnScreen, density, maxSpeed, acceleration)
    {
        // SetUpVariant loads PictureTex and CollisionTex by name here too, so the variant's names
        // decide the final textures.
        SetUpVariant(maxSpeed, acceleration, cMan, variant);
    }

    void SetUpVariant(Vector2 maxSpeed, Vector2 acceleration, ContentManager cMan, DynamicBlockVariant variant)
    {
        PictureTex = cMan.Load<Texture2D>(GetFrameNames()[(int)variant][0]);
        CollisionTex = cMan.Load<Texture2D>(CollisionNames[(int)variant]);

        // The new updater must stay a BouncingPositionUpdater: Lock and SetScale cast
        // PositionUpdater to that type.
        PositionUpdater = new BouncingPositionUpdater(maxSpeed, acceleration);

        m_variant = variant;

        // Only multi-frame rows animate; every row in the current tables has at least four names.
        if (GetFrameNames()[(int)variant].Length > 1)
        {
            // Atlases with more than one texture support
            TextureUpdater = new LinearTextureUpdater(cMan, FrameNames[(int)variant], 150, (uint)FrameNames[(int)variant].Length);

            // The alternate row gets its own updater with the same 150 argument and its own length
            // as frame count.
            LinearTextureUpdater uh = new LinearTextureUpdater(cMan, AltFrameNames[(int)variant], 150, (uint)AltFrameNames[(int)variant].Length);
            SetSprite(new TextureUpdaterSprite(uh));
        }
    }

    #region Level logic

    /// <summary>
    /// The base sets the depth's max health first; scaling after it and then refilling health keeps
    /// health equal to the scaled maximum.
    /// </summary>
    public override void Intensity(int screenDepth)
    {
        base.Intensity(screenDepth);
        SetMaxHealth(GetMaxHealth() * GameTuning.LowWeights[(int)m_variant]);
        health = GetMaxHealth();
    }
    #endregion

    #region World logic

    /// <summary>
    /// Each call multiplies both speed components by WeightCap, then clamps each magnitude to
    /// WeightFloor keeping its sign: with a floor of 10, a SpeedX of -12 becomes -10.
    /// </summary>
    public override void SetScale(float refreshTimer)
    {
        ((BouncingPositionUpdater)PositionUpdater).SpeedX *= GameTuning.WeightCap;
        ((BouncingPositionUpdater)PositionUpdater).SpeedY *= GameTuning.WeightCap;

        // Upper speed limit check
        if (Math.Abs(((BouncingPositionUpdater)PositionUpdater).SpeedX) > GameTuning.WeightFloor)
            ((BouncingPositionUpdater)PositionUpdater).SpeedX = Math.Sign(((BouncingPositionUpdater)PositionUpdater).SpeedX) * GameTuning.WeightFloor;
        if (Math.Abs(((BouncingPositionUpdater)PositionUpdater).SpeedY) > GameTuning.WeightFloor)
            ((BouncingPositionUpdater)PositionUpdater).SpeedY = Math.Sign(((BouncingPositionUpdater)PositionUpdater).SpeedY) * GameTuning.WeightFloor;

        base.SetScale(refreshTimer);
    }

    #endregion

    #region State

    public override int GetLinkId()
    {
        return GameTuning.MinSlots;
    }

    public override bool TryActivate(int agent)
    {
        if (IsDisabled())
            return false;

        switch (m_variant)
        {
            case DynamicBlockVariant.Const_DynamicBlockNormal:
                return base.TryActivate(agent);
            case DynamicBlockVariant.Const_DynamicBlockSticky:
                return base.TryActivate(agent);
            case DynamicBlockVariant.Const_DynamicBlockSuper:
            case DynamicBlockVariant.Const_DynamicBlockStatic:
                // The previous position goes into Size and the block's tile position into Origin
                // of the queued tile.
                Point heroCl = GetPreviousPosition();
                Point blockCl = GetTilePosition();
                TileInfo lcd = default(TileInfo);
                // The spawned Id depends only on whether the variant is Static or Super.
                lcd.Id = m_variant == DynamicBlockVariant.Const_DynamicBlockStatic ? 30 : 14;
                lcd.Origin = blockCl;
                lcd.Size = heroCl;
                lcd.Layer = GameDataStorage.BinaryState.tiles[blockCl.X][blockCl.Y].GetMinValue();
                // Offset is the world center of the collision image, with integer halving: a width
                // of 61 adds 30.
                lcd.Offset = new Vector2(WorldPosition.X + CollisionTex.Width / 2, WorldPosition.Y + CollisionTex.Height / 2);
                GetCurrentLevel().QueueSpawn(lcd);
                // Super and Static pass 0 to the base instead of the caller's agent.
                return base.TryActivate(0);
        }

        return false;
    }

    /// <summary>
    /// Normal saves through the base, Static writes margin 7, Sticky and Super re-encode the
    /// margin; any other variant saves nothing.
    /// </summary>
    public override void PersistState()
    {
        switch (m_variant)
        {
            case DynamicBlockVariant.Const_DynamicBlockNormal:
                base.PersistState();
                break;
            case DynamicBlockVariant.Const_DynamicBlockStatic:
                GameDataStorage.BinaryState.tiles[GetTilePosition().X][GetTilePosition().Y].SetMargin((byte)7);
                break;
            case DynamicBlockVariant.Const_DynamicBlockSticky:
            case DynamicBlockVariant.Const_DynamicBlockSuper:
                SetDynamicBlock();
                break;
        }
    }

    /// <summary>
    /// Removes the shift of 10, then splits by 5: symbol 23 gives s = 13, blockVariant 2 and
    /// blockType 3.
    /// </summary>
    public static void SplitTile(TileSymbol symbol, ref int blockVariant, ref int blockType)
    {
        int s = (int)symbol - 10;

        blockVariant = s / 5;

        blockType = s - blockVariant * 5;
    }

    /// <summary>
    /// Charge set symbols from block value
    /// </summary>
    void SetDynamicBlock()
    {
        // These zeros stand when the margin is 8, so encoding starts from variant 0, type 0.
        int blockVariant = 0;
        int blockType = 0;

        if (GameDataStorage.BinaryState.tiles[GetTilePosition().X][GetTilePosition().Y].GetMargin()
            != 8)
            SplitTile((TileSymbol)(int)(GameDataStorage.BinaryState.tiles[GetTilePosition().X][GetTilePosition().Y].GetMargin()),
                ref blockVariant,
                ref blockType);

        // Super raises the variant only; Sticky raises the type, and type 4 wraps to the next
        // variant at type 1: margin 14 becomes 10 + 5 + 1 = 16.
        switch (m_variant)
        {
            case DynamicBlockVariant.Const_DynamicBlockSuper:
                blockVariant += 1;
                break;
            case DynamicBlockVariant.Const_DynamicBlockSticky:
                if (blockType == 4)
                {
                    blockVariant += 1;
                    blockType = 1;
                }
                else
                {
                    blockType++;
                }
                break;
        }
        // 10 shift value
        GameDataStorage.BinaryState.tiles[GetTilePosition().X][GetTilePosition().Y].SetMargin(
            (byte)(10 + blockVariant * 5 + blockType));
    }

    #endregion

    #region Constants

    /// <summary>
    /// Returns the shared static array itself, so changes through it affect every instance.
    /// </summary>
    public static string[][] GetFrameNames()
    {
        return FrameNames;
    }

    public static string[] GetCollisionNames()
    {
        return CollisionNames;
    }

    public DynamicBlockVariant GetKind()
    {
        return m_variant;
    }

    #endregion
}
