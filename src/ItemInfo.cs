/*
 * Holds an item made of five kind/level byte pairs, a level index, a level and a category, and
 * derives its stats, score, sell value, price, description text and thumbnail from them. In each
 * pair the first byte is read as a kind and the second as a level that moves a stat linearly
 * between a tuning minimum and maximum; the rare pair also supplies every stat multiplier through
 * SharedUtilities. BinaryWrite and BinaryRead must keep the same field order, and only the pairs,
 * level index, level and category are persisted. Because ItemInfo is a struct, setters change only
 * the copy they are called on.
 */
using System.Collections.Generic;
using System.IO;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using Base;
using PlatformBase;

public struct ItemInfo : IMenuProvider, ILookupProvider, IBinaryWritable, IDescriptible, IDescriptibleBase, IPlayerStats
{
    /// <summary>
    /// Written as the first int of every record; BinaryRead reads that int back and discards it.
    /// </summary>
    static int BinaryID = 0;

    /// <summary>
    /// Set through SetMode and read by GetMode; starts at -1 and is not written by BinaryWrite.
    /// </summary>
    int m_NetID;

    /// <summary>
    /// In every pair FirstByte is read as a kind (MineralType, or GemType for m_Rare) and
    /// SecondByte as a level used as a percentage between a stat's minimum and maximum.
    /// </summary>
    BytePair m_Primary;
    BytePair m_Secondary;
    BytePair m_Tertiary;
    BytePair m_Quaternary;
    BytePair m_Rare;
    int m_LevelIndex;
    int m_Level;

    Gardener m_Owner;
    Category m_Category;
    /// <summary>
    /// Cached by GetItem(loader) and null until that call, so GetItem() and GetLayer depend on it
    /// having run first.
    /// </summary>
    PlatformItem m_Item;
    /// <summary>
    /// Cached render target; GetThumbnail passes the current value back into
    /// GameUtilities.EnsureRenderTarget.
    /// </summary>
    Texture2D m_Thumbnail;

    public ItemInfo(BytePair primary, BytePair secondary, BytePair tertiary, BytePair quaternary, BytePair rare, int levelIndex, int level)
    {
        m_Primary = primary;
        m_Secondary = secondary;
        m_Tertiary = tertiary;
        m_Quaternary = quaternary;
        m_Rare = rare;
        // Stores one less than the given index, except GameTuning.RandomSeed, which is kept
        // unchanged; for example 3 is stored as 2. BinaryRead restores the stored value through
        // SetValue without subtracting again, so a written and re-read item keeps the same index.
        m_LevelIndex = (levelIndex == GameTuning.RandomSeed) ? GameTuning.RandomSeed : levelIndex - 1;
        m_Level = level;
        m_Owner = null;
        m_Category = default(Category);

        m_NetID = -1;
        m_Item = null;
        m_Thumbnail = null;
        // Runs last so every field above, including the cleared m_Thumbnail, is set when
        // GameUtilities receives this struct.
        RefreshThumbnail();
    }

    public void RefreshThumbnail()
    {
        m_Thumbnail = GetThumbnail();
    }

    #region IBinaryWritable Members

    /// <summary>
    /// Layout is BinaryID, the five pairs from primary to rare, level index, level and category;
    /// BinaryRead must consume exactly this order.
    /// </summary>
    public void BinaryWrite(BinaryWriter writer)
    {
        writer.Write(BinaryID);

        m_Primary.BinaryWrite(writer);
        m_Secondary.BinaryWrite(writer);
        m_Tertiary.BinaryWrite(writer);
        m_Quaternary.BinaryWrite(writer);
        m_Rare.BinaryWrite(writer);
        writer.Write(m_LevelIndex);
        writer.Write(m_Level);
        // Category is stored as its int value and cast back on read.
        writer.Write((int)m_Category);
    }

    public void BinaryRead(BinaryReader reader)
    {
        // Discards the BinaryID written first.
        reader.ReadInt32();
        m_Primary = default(BytePair);
        m_Primary.BinaryRead(reader);
        m_Secondary = default(BytePair);
        m_Secondary.BinaryRead(reader);
        m_Tertiary = default(BytePair);
        m_Tertiary.BinaryRead(reader);
        m_Quaternary = default(BytePair);
        m_Quaternary.BinaryRead(reader);
        m_Rare = default(BytePair);
        m_Rare.BinaryRead(reader);
        // SetValue(int) assigns the level index; the Category and Gardener overloads are picked by
        // argument type.
        SetValue(reader.ReadInt32());
        SetLevel(reader.ReadInt32());
        m_Category = (Category)reader.ReadInt32();
        // Rebuilt only after all fields are read, because the thumbnail is produced from this
        // struct's current state.
        RefreshThumbnail();
    }

    #endregion

    #region ILookupProvider Members

    public PlatformItem GetItem(GamePoolLoader loader)
    {
        // Requests pool entry 106 from the loader and casts it to HazardTrigger2; the result is
        // cached in m_Item for GetItem() and GetLayer.
        m_Item = (HazardTrigger2)loader.GetLockObject(106);
        return m_Item;
    }

    public PlatformItem GetItem()
    {
        return m_Item;
    }

    #endregion

    #region IDescriptible Members

    public IObjectDescription GetGenericDescription()
    {
        return GameUtilities.BuildObjectDescription(GetDescriptionText());
    }

    public Texture2D GetThumbnail()
    {
        return GameUtilities.EnsureRenderTarget(m_Thumbnail, this);
    }

    /// <summary>
    /// Returns true and replaces the cached thumbnail when GameUtilities.RecreateLostTarget yields
    /// a texture; otherwise m_Thumbnail is left as is and false is returned.
    /// </summary>
    public bool TryRestoreThumbnail()
    {
        if (GameUtilities.RecreateLostTarget(m_Thumbnail, this) != null)
        {
            m_Thumbnail = GameUtilities.RecreateLostTarget(m_Thumbnail, this);
            return true;
        }
        return false;
    }

    public Texture2D GetThumbnailBackground()
    {
        return ServiceLocator.GetContentManager().Load<Texture2D>(StringTable.Get(2071793416));
    }

    public void DrawSpecificDetails(ref Vector2 pos, SpriteBatch sb, SpriteFont font)
    {
        GameUtilities.DrawStatComparison(this, ref pos, sb, font, false);
    }

    /// <summary>
    /// Throws NullReferenceException if GetItem(loader) has not yet cached an item.
    /// </summary>
    public int GetLayer()
    {
        return GetItem().Layer;
    }

    #endregion

    #region IMenuProvider Members

    public DynamicMenu CreateMenu(Gardener owner, MenuContext pm, MenuContext ps)
    {
        // The menu depends only on the category; the owner comes from the argument, not from
        // m_Owner.
        return GameUtilities.SelectMenu(pm, ps, owner, GetCategory());
    }

    public void SetMode(int id)
    {
        m_NetID = id;
    }

    public int GetMode()
    {
        return m_NetID;
    }

    #endregion

    #region Stats

    public Texture2D GetIcon()
    {
        return GameUtilities.LoadIconTexture(m_Category);
    }

    public Texture2D GetIconBackground()
    {
        return GameUtilities.LoadVariantTexture(m_Category);
    }

    public IntTriple GetIntTriple()
    {
        // Holds the primary, secondary and rare kinds; tertiary and quaternary kinds are not
        // included.
        int[] kinds = new int[3];

        kinds[0] = (int)GetPrimaryKind();
        kinds[1] = (int)GetSecondaryKind();
        kinds[2] = (int)GetRareKind();

        return new IntTriple(kinds);
    }

    public AttackKind GetAttackKind()
    {
        return AttackKind.Spread;
    }

    /// <summary>
    /// The primary value interpolates the primary kind's range by its level; the second value uses
    /// the secondary kind's range with the integer average of the secondary, tertiary and
    /// quaternary levels. Their mean is divided by GameTuning.HalfStep and scaled by the rare pair.
    /// Example: min 10, max 30, level 50 gives 10 + 0.5 × 20 = 20; levels 10, 20 and 31 average to
    /// 61 / 3 = 20.
    /// </summary>
    public float GetPower()
    {
        int primaryMin = GameTuning.GetScaledCost(m_Primary.FirstByte, StatKind.Minimum);
        int primaryMax = GameTuning.GetScaledCost(m_Primary.FirstByte, StatKind.Maximum);
        int primaryLevel = GetPrimaryLevel();
        float primaryValue = primaryMin + primaryLevel / 100f * (primaryMax - primaryMin);

        int secondaryMin = GameTuning.GetScaledCost(m_Secondary.FirstByte, StatKind.Minimum);
        int secondaryMax = GameTuning.GetScaledCost(m_Secondary.FirstByte, StatKind.Maximum);
        int secondaryLevel = (GetSecondaryLevel() + GetTertiaryLevel() + GetQuaternaryLevel()) / 3;
        float secondaryValue = secondaryMin + secondaryLevel / 100f * (secondaryMax - secondaryMin);

        float mean = (primaryValue + secondaryValue) / 2f;
        return mean / GameTuning.HalfStep * GetPowerScale();
    }

    public float GetPowerScale()
    {
        return SharedUtilities.GetOnyxScale(m_Rare);
    }

    public float GetHealth()
    {
        // Example: first bytes 2 and 4 give ((2 + 4) / 2 + 1) / 10 = 0.4, so the base delay is
        // multiplied by 1.4 and then by the rare pair's energy scale.
        float bonus = ((m_Primary.FirstByte + m_Secondary.FirstByte) / 2f + 1f) / 10f;
        return GameTuning.SecondWaveDelay * (1f + bonus) * GetEnergy();
    }

    public float GetEnergy()
    {
        return SharedUtilities.GetAmethystScale(m_Rare);
    }

    /// <summary>
    /// Gold, timer and damage each multiply one GameTuning constant by a scale taken from the rare
    /// pair alone.
    /// </summary>
    public float GetGold()
    {
        return GameTuning.Cooldown * GetGoldScale();
    }

    public float GetGoldScale()
    {
        return SharedUtilities.GetTurquoiseScale(m_Rare);
    }

    public float GetTimer()
    {
        return GameTuning.WarmupTime * GetSpeed();
    }

    public float GetSpeed()
    {
        return SharedUtilities.GetGarnetScale(m_Rare);
    }

    public float GetDamage()
    {
        return GameTuning.MaxTimer * GetRange();
    }

    public float GetRange()
    {
        return SharedUtilities.GetPeridotScale(m_Rare);
    }

    public int GetMaxLevel()
    {
        return GameTuning.ThirdWave;
    }

    /// <summary>
    /// Combines power, max level, timer and damage through GameUtilities.CalculateRate;
    /// GetDescriptionText formats this score.
    /// </summary>
    public float ComputeTotalScore()
    {
        return GameUtilities.CalculateRate(GetPower(), GetMaxLevel(), GetTimer(), GetDamage());
    }

    public int GetValue()
    {
        return m_LevelIndex;
    }

    public int GetLevel()
    {
        return m_Level;
    }

    public void SetValue(int levelIndex)
    {
        m_LevelIndex = levelIndex;
    }

    public bool SetValue(bool value)
    {
        return value;
    }

    public void SetLevel(int level)
    {
        m_Level = level;
    }

    public Category GetCategory()
    {
        return m_Category;
    }

    public void SetValue(Category category)
    {
        m_Category = category;
    }

    public Gardener GetOwner()
    {
        return m_Owner;
    }

    public void SetValue(Gardener owner)
    {
        m_Owner = owner;
    }

    /// <summary>
    /// Each kind name is cut with Remove, keeping its first two characters (three for the rare
    /// kind); a name shorter than that makes Remove throw ArgumentOutOfRangeException.
    /// </summary>
    public string GetDescriptionText()
    {
        return StringTable.Get(2071834611)
            + ComputeTotalScore().ToString(StringTable.Get(2071793484))
            + StringTable.Get(2071793479)
            + GetPrimaryKind().ToString().Remove(2)
            + StringTable.Get(2071793535)
            + GetSecondaryKind().ToString().Remove(2)
            + StringTable.Get(2071793479)
            + GetRareKind().ToString().Remove(3)
            + StringTable.Get(2071793479);
    }

    /// <summary>
    /// Sums five truncated interpolations: primary from its own sell range; secondary, tertiary and
    /// quaternary all from the secondary kind's sell range with their own levels; rare from
    /// GameTuning.GetDisplayCost. The total is scaled by GameTuning.Bounce and truncated. Level 0
    /// yields the minimum, 100 the maximum, and higher byte values go past the maximum.
    /// </summary>
    public int GetSellValue()
    {
        int primaryMin = GameTuning.GetSellValue(m_Primary.FirstByte, StatKind.Minimum);
        int primaryMax = GameTuning.GetSellValue(m_Primary.FirstByte, StatKind.Maximum);
        int primaryLevel = GetPrimaryLevel();
        int primaryValue = (int)(primaryMin + primaryLevel / 100f * (primaryMax - primaryMin));

        int secondaryMin = GameTuning.GetSellValue(m_Secondary.FirstByte, StatKind.Minimum);
        int secondaryMax = GameTuning.GetSellValue(m_Secondary.FirstByte, StatKind.Maximum);
        int secondaryLevel = GetSecondaryLevel();
        int tertiaryLevel = GetTertiaryLevel();
        int quaternaryLevel = GetQuaternaryLevel();
        int secondaryValue = (int)(secondaryMin + secondaryLevel / 100f * (secondaryMax - secondaryMin));
        int tertiaryValue = (int)(secondaryMin + tertiaryLevel / 100f * (secondaryMax - secondaryMin));
        int quaternaryValue = (int)(secondaryMin + quaternaryLevel / 100f * (secondaryMax - secondaryMin));

        int rareMin = GameTuning.GetDisplayCost(m_Rare.FirstByte, StatKind.Minimum);
        int rareMax = GameTuning.GetDisplayCost(m_Rare.FirstByte, StatKind.Maximum);
        int rareLevel = GetRareLevel();
        int rareValue = (int)(rareMin + rareLevel / 100f * (rareMax - rareMin));

        int total = primaryValue + secondaryValue + tertiaryValue + quaternaryValue + rareValue;
        return (int)(total * GameTuning.Bounce);
    }

    /// <summary>
    /// Derived from GetSellValue, so it follows any change to the pairs or the tuning values behind
    /// it.
    /// </summary>
    public int GetPrice()
    {
        return (int)(GetSellValue() * GameTuning.Radius);
    }

    #endregion

    #region Private Methods

    public MineralType GetPrimaryKind()
    {
        return (MineralType)m_Primary.FirstByte;
    }

    public byte GetPrimaryLevel()
    {
        return m_Primary.SecondByte;
    }

    public MineralType GetSecondaryKind()
    {
        return (MineralType)m_Secondary.FirstByte;
    }

    public byte GetSecondaryLevel()
    {
        return m_Secondary.SecondByte;
    }

    public byte GetTertiaryLevel()
    {
        return m_Tertiary.SecondByte;
    }

    public byte GetQuaternaryLevel()
    {
        return m_Quaternary.SecondByte;
    }

    /// <summary>
    /// Integer average of four bytes; the sum is at most 1020, so it fits in an int and the result
    /// fits in a byte, e.g. 10, 20, 30 and 41 give 101 / 4 = 25.
    /// </summary>
    public byte GetAverageLevel()
    {
        return (byte)((GetPrimaryLevel() + GetSecondaryLevel() + GetTertiaryLevel() + GetQuaternaryLevel()) / 4);
    }

    public GemType GetRareKind()
    {
        return (GemType)m_Rare.FirstByte;
    }

    public byte GetRareLevel()
    {
        return m_Rare.SecondByte;
    }

    #endregion
}
