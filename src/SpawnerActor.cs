/*
 * An actor that, when SpawnWave is called, fills an ItemContainer of size 15 with randomly sized
 * batches of charms, cards, relics, reserve items and weapons for a zone picked from the wave
 * number and the actor's kind. The active and inactive textures are both loaded at construction so
 * SetActive can swap PictureTex without loading. Batch sizes come from GameTuning.ShapeSets rows
 * for the kind, and card seeds derive from the actor's tile position.
 */
using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

using PlatformBase;

public sealed partial class SpawnerActor : SimpleCollisionActor
{
    /// <summary>
    /// Tile position used for the seed; (0, 0) until SetTilePosition is called.
    /// </summary>
    private Point m_WorldPos;
    private Texture2D m_InactiveTexture;
    private Texture2D m_ActiveTexture;
    private ItemContainer m_Emitter;
    private bool m_IsActive;
    private ActorKind m_Kind;

    public SpawnerActor(ContentManager cm, ClusterSet cs, Gardener hc, bool active, ActorKind kind)
        : base(cm, (active) ? m_ActiveTextureNames[(int)kind] : m_InactiveTextureNames[(int)kind], (active) ? m_ActiveTextureNames[(int)kind] : m_InactiveTextureNames[(int)kind], cs, hc)
    {
        SetupGeneralBehaviour(hc, cm, active, kind);
    }

    public SpawnerActor(ContentManager cm, Texture2D tx, Texture2D tex, Color[] cx, ClusterSet cs, Gardener hc, bool active, ActorKind kind)
        : base(cm, tx, tex, cx, cs, hc)
    {
        SetupGeneralBehaviour(hc, cm, active, kind);
    }

    /// <summary>
    /// Indexed by ActorKind; both arrays hold five names, so kinds 0 to 4 are covered.
    /// </summary>
    private static string[] m_InactiveTextureNames = new string[]
    {
        "Character_BaseL", "Character_LeftBodyMedium", "Character_LeftBodyTall", "Character_LeftBodyTall", "Character_LeftBodyTall"
    };

    private static string[] m_ActiveTextureNames = new string[]
    {
        "Character_BaseR", "Character_RightBodyMedium", "Character_RightBodyTall", "Character_RightBodyTall", "Character_RightBodyTall",
    };

    private static int m_ContainerSize = 15;

    private void SetupGeneralBehaviour(Gardener hc, ContentManager cm, bool active, ActorKind kind)
    {
        CurrentContactTrigger = new TileContactTrigger(this, hc);

        SetEmitter(new ItemContainer(m_ContainerSize));

        m_IsActive = active;

        m_InactiveTexture = cm.Load<Texture2D>(m_InactiveTextureNames[(int)kind]);
        m_ActiveTexture = cm.Load<Texture2D>(m_ActiveTextureNames[(int)kind]);

        m_Kind = kind;
    }

    public void SpawnWave(int t)
    {
        if (GetKind() == ActorKind.Horse || GetKind() == ActorKind.Doctor)
        {
            // Horse uses the previous zone and Doctor the next, clamped: a Horse at 0 stays 0, and
            // a Doctor at GetZoneCount() − 1 is pulled back from GetZoneCount().
            t = (GetKind() == ActorKind.Horse) ? (t - 1) : (t + 1);
            t = (t < 0) ? 0 : t;
            t = (t == DungeonLevelManager.GetZoneCount()) ? t - 1 : t;
        }

        int zone = DungeonLevelManager.GetZoneRange(t, AxisKind.Horizontal);

        // Runs before filling so pending container changes are settled first.
        GetEmitter().ApplyPendingChanges();

        // Example: tile (3, 2) adds 3 + 2 × 10 = 23 to the parsed seed.
        int seed = GameTuning.ParseSeed() + GetTilePosition().X + GetTilePosition().Y * 10;

        int[][] rowList = GameTuning.ShapeSets[(int)m_Kind];

        // ShapeSets rows come in pairs, row 2k holding minimum counts and row 2k + 1 maximum
        // counts, so this picks a pair index below Length / 2; FillEmitter doubles it.
        int rowListIndex = GameTuning.RandomSource.Next(0, rowList.Length / 2);

        FillEmitter(zone, t, seed, rowListIndex, rowList);
    }

    private void FillEmitter(int zone, int level, int seed, int rowListIndex, int[][] rowList)
    {
        Random rand = GameTuning.RandomSource;

        rowListIndex *= 2;

        // Random.Next excludes its upper bound, so the + 1 makes each count inclusive: minimum 2
        // and maximum 4 yield 2, 3 or 4.
        int mainLength = rand.Next(rowList[rowListIndex][0], rowList[rowListIndex + 1][0] + 1);

        // Charms one zone below, at the zone and one zone above (capped at 9) are added; zone 0
        // has no lower neighbour and reuses zone 0.
        int cr = (zone > 0) ? zone - 1 : zone;

        for (int l = 0; l < mainLength; l++)
            GetEmitter().TryAddCharmOfKind((GemType)cr,
                (byte)rand.Next(GameTuning.PieceLimit, GameTuning.ScoreTarget));

        int prevRowLength = rand.Next(rowList[rowListIndex][1], rowList[rowListIndex + 1][1] + 1);

        for (int l = 0; l < prevRowLength; l++)
            GetEmitter().TryAddCharmOfKind((GemType)zone,
                (byte)rand.Next(GameTuning.PieceLimit, GameTuning.ScoreTarget));

        int nextRowLength = rand.Next(rowList[rowListIndex][2], rowList[rowListIndex + 1][2] + 1);

        int ca = (zone < 9) ? zone + 1 : zone;

        // Next-zone charms use the ShotCost to ReloadFrames level range instead of PieceLimit to
        // ScoreTarget.
        for (int l = 0; l < nextRowLength; l++)
            GetEmitter().TryAddCharmOfKind((GemType)ca,
                (byte)rand.Next(GameTuning.ShotCost, GameTuning.ReloadFrames));

        int prevYLength = rand.Next(rowList[rowListIndex][3], rowList[rowListIndex + 1][3] + 1);

        // The l-th card here and in the next-level loop get the same seed, seed + l × 100,
        // differing only in level and range.
        for (int l = 0; l < prevYLength; l++)
            GetEmitter().TryAddCard(
                GameUtilities.GenerateObject(level, seed + l * 100, GameTuning.PieceLimit, GameTuning.ScoreTarget, false)
            );

        // Next level, capped at the last zone index; ck below is computed the same way.
        int cury = (level < DungeonLevelManager.GetZoneCount() - 1) ? level + 1 : level;

        int nextYLength = rand.Next(rowList[rowListIndex][4], rowList[rowListIndex + 1][4] + 1);

        for (int l = 0; l < nextYLength; l++)
            GetEmitter().TryAddCard(
                GameUtilities.GenerateObject(cury, seed + l * 100, GameTuning.ShotCost, GameTuning.ReloadFrames, false)
            );

        int chromaEffectLength = rand.Next(rowList[rowListIndex][5], rowList[rowListIndex + 1][5] + 1);

        // Columns 5 and 6 add relics priced from the zone's average display cost times RecoilScale
        // and ChargeRate respectively, truncated to int.
        for (int l = 0; l < chromaEffectLength; l++)
            GetEmitter().TryAddNewRelic(
                (int)(GameTuning.GetDisplayCost(zone, StatKind.Average) * GameTuning.RecoilScale)
            );

        int chromaEffectLength2 = rand.Next(rowList[rowListIndex][6], rowList[rowListIndex + 1][6] + 1);

        for (int l = 0; l < chromaEffectLength2; l++)
            GetEmitter().TryAddNewRelic(
                (int)(GameTuning.GetDisplayCost(zone, StatKind.Average) * GameTuning.ChargeRate)
            );

        int chromaRowLength = rand.Next(rowList[rowListIndex][7], rowList[rowListIndex + 1][7] + 1);

        for (int l = 0; l < chromaRowLength; l++)
            GetEmitter().TryAddCardToReserve(
                MenuActions.CreateRandomItem(level)
            );

        int chromaRowLength2 = rand.Next(rowList[rowListIndex][8], rowList[rowListIndex + 1][8] + 1);

        int ck = (level < DungeonLevelManager.GetZoneCount() - 1) ? level + 1 : level;

        for (int l = 0; l < chromaRowLength2; l++)
            GetEmitter().TryAddCardToReserve(
                MenuActions.CreateRandomItem(ck)
            );

        int chromaRepLength = rand.Next(rowList[rowListIndex][9], rowList[rowListIndex + 1][9] + 1);

        for (int l = 0; l < chromaRepLength; l++)
            GetEmitter().TryAddWeapon(
                new ShopItem3(ShopItem3.CreateAppearance(level))
                );
    }

    #region Get/Set Methods

    public ItemContainer GetEmitter()
    {
        return m_Emitter;
    }

    public void SetEmitter(ItemContainer book)
    {
        this.m_Emitter = book;
    }

    public bool IsActive()
    {
        return m_IsActive;
    }

    public void SetActive(bool active)
    {
        m_IsActive = active;
        // Both textures are already loaded, so switching only reassigns PictureTex.
        PictureTex = (m_IsActive) ? m_ActiveTexture : m_InactiveTexture;
    }

    public Point GetTilePosition()
    {
        return (m_WorldPos);
    }

    public void SetTilePosition(Point val)
    {
        m_WorldPos = val;
    }

    public ActorKind GetKind()
    {
        return m_Kind;
    }

    #endregion
}
