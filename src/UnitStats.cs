/*
 * Value-type record of a unit: seven byte pairs whose first byte names a mineral or gem type and
 * whose second byte is a bonus read as a percentage along a minimum–maximum range, plus level,
 * experience, category, owner and collection index. Power, health, gold, timer, damage and prices
 * are derived from GameTuning cost tables and SharedUtilities rank scales. The record writes and
 * reads itself in a fixed binary order and caches a thumbnail that is rebuilt after construction
 * and after each read. GetValue and SetValue(int) reach _level, while GetLevel and SetLevel reach
 * _experience.
 */
using Base;
using PlatformBase;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

public struct UnitStats : IMenuProvider, ILookupProvider, IBinaryWritable, IDescriptible, IDescriptibleBase, IPlayerStats
{
    /// <summary>
    /// Written at the head of every record. BinaryRead reads that int and discards it.
    /// </summary>
    private static int _dataVersion;
    private int _index;
    private BytePair _power;
    private BytePair _powerSecondary;
    private BytePair _speed;
    private BytePair _speedSecondary;
    private BytePair _defense;
    private BytePair _defenseSecondary;
    private BytePair _rank;
    private int _level;
    private int _experience;
    private Gardener _owner;
    private Category _category;
    private PlatformItem _item;
    private Texture2D _cachedTexture;

    public UnitStats(BytePair power, BytePair powerSecondary, BytePair speed, BytePair speedSecondary, BytePair defense, BytePair defenseSecondary, BytePair rank, int level, int experience)
    {
        _power = power;
        _powerSecondary = powerSecondary;
        _speed = speed;
        _speedSecondary = speedSecondary;
        _defense = defense;
        _defenseSecondary = defenseSecondary;
        _rank = rank;
        // A level equal to GameTuning.RandomSeed is kept as given. Any other level is stored one
        // lower, so 5 becomes 4.
        _level = level == GameTuning.RandomSeed ? GameTuning.RandomSeed : level - 1;
        _experience = experience;
        _owner = null;
        _category = 0;
        _index = -1;
        _item = null;
        _cachedTexture = null;
        // A struct constructor must assign every field before calling an instance method, which is
        // why the thumbnail refresh comes last.
        RefreshThumbnail();
    }

    public void RefreshThumbnail()
    {
        _cachedTexture = GetThumbnail();
    }

    public void BinaryWrite(BinaryWriter writer)
    {
        // The order is version, seven pairs, level, experience, category. BinaryRead must consume
        // the same order.
        writer.Write(_dataVersion);
        _power.BinaryWrite(writer);
        _powerSecondary.BinaryWrite(writer);
        _speed.BinaryWrite(writer);
        _speedSecondary.BinaryWrite(writer);
        _defense.BinaryWrite(writer);
        _defenseSecondary.BinaryWrite(writer);
        _rank.BinaryWrite(writer);
        writer.Write(_level);
        writer.Write(_experience);
        writer.Write((int)_category);
    }

    public void BinaryRead(BinaryReader reader)
    {
        reader.ReadInt32();
        _power = new BytePair();
        _power.BinaryRead(reader);
        _powerSecondary = new BytePair();
        _powerSecondary.BinaryRead(reader);
        _speed = new BytePair();
        _speed.BinaryRead(reader);
        _speedSecondary = new BytePair();
        _speedSecondary.BinaryRead(reader);
        _defense = new BytePair();
        _defense.BinaryRead(reader);
        _defenseSecondary = new BytePair();
        _defenseSecondary.BinaryRead(reader);
        _rank = new BytePair();
        _rank.BinaryRead(reader);
        // SetValue stores _level and SetLevel stores _experience, matching the write order. The
        // stored level is read back without the constructor's minus-one step.
        SetValue(reader.ReadInt32());
        SetLevel(reader.ReadInt32());
        _category = (Category)reader.ReadInt32();
        RefreshThumbnail();
    }

    public PlatformItem GetItem(GamePoolLoader loader)
    {
        // Caches pickup 108 from the loader. The cast throws if the object is not a MineralPickup,
        // and GetItem() returns null until this has run.
        _item = (MineralPickup)loader.GetLockObject(108);
        return _item;
    }

    public PlatformItem GetItem()
    {
        return _item;
    }

    public IObjectDescription GetGenericDescription()
    {
        return GameUtilities.BuildObjectDescription(GetDescriptionText());
    }

    public Texture2D GetThumbnail()
    {
        return GameUtilities.EnsureRenderTarget(_cachedTexture, this);
    }

    public bool TryRestoreThumbnail()
    {
        if (GameUtilities.RecreateLostTarget(_cachedTexture, this) != null)
        {
            // RecreateLostTarget runs twice when it succeeds, and only the second result is kept.
            _cachedTexture = GameUtilities.RecreateLostTarget(_cachedTexture, this);
            return true;
        }

        return false;
    }

    public Texture2D GetThumbnailBackground()
    {
        return ServiceLocator.GetContentManager().Load<Texture2D>("GUI/SelectorOptions/SelFrmScalable_noheader_wp71");
    }

    public void DrawSpecificDetails(ref Vector2 pos, SpriteBatch spriteBatch, SpriteFont spriteFont)
    {
        bool emphasizeStats = false;

        GameUtilities.DrawStatComparison(this, ref pos, spriteBatch, spriteFont, emphasizeStats);
    }

    public int GetLayer()
    {
        // Needs GetItem(loader) to have run first, otherwise the null item makes this throw.
        return ((Drawable)GetItem()).Layer;
    }

    public DynamicMenu CreateMenu(Gardener gardener, MenuContext context, MenuContext subContext)
    {
        return GameUtilities.SelectMenu(context, subContext, gardener, GetCategory());
    }

    public void SetMode(int itemCollectionIndex)
    {
        _index = itemCollectionIndex;
    }

    public int GetMode()
    {
        return _index;
    }

    public Texture2D GetIcon()
    {
        return GameUtilities.LoadIconTexture(_category);
    }

    public Texture2D GetIconBackground()
    {
        return GameUtilities.LoadVariantTexture(_category);
    }

    public IntTriple GetIntTriple()
    {
        IntTriple statIds = new IntTriple(new int[] { (int)GetPowerStat(), (int)GetSpeedStat(), (int)GetRankStat() });
        return statIds;
    }

    public AttackKind GetAttackKind()
    {
        return AttackKind.Area;
    }

    public float GetPower()
    {
        int minPower = GameTuning.GetScaledCost(_power.FirstByte, StatKind.Minimum);
        int maxPower = GameTuning.GetScaledCost(_power.FirstByte, StatKind.Maximum);
        // Power averages its two bonuses and speed averages four, including both defense bonuses,
        // each with integer division. Bonuses 41 and 60 give 50, so minimum 10 and maximum 30 give
        // 20.
        int powerBonus = (GetPowerBonus() + GetPowerSecondaryBonus()) / 2;
        float averagePower = minPower + powerBonus / 100f * (maxPower - minPower);

        int minSpeed = GameTuning.GetScaledCost(_speed.FirstByte, StatKind.Minimum);
        int maxSpeed = GameTuning.GetScaledCost(_speed.FirstByte, StatKind.Maximum);
        int speedBonus = (GetSpeedBonus() + GetSpeedSecondaryBonus() + GetDefenseBonus() + GetDefenseSecondaryBonus()) / 4;
        float averageSpeed = minSpeed + speedBonus / 100f * (maxSpeed - minSpeed);

        float averagePowerAndSpeed = (averagePower + averageSpeed) / 2f;
        // The power and speed averages are combined, divided by a tuning step and scaled by the
        // rank's power scale.
        return averagePowerAndSpeed / GameTuning.InverseStep * GetPowerScale();
    }

    public float GetPowerScale()
    {
        return SharedUtilities.GetOnyxScale(_rank);
    }

    public float GetHealth()
    {
        // Power byte 3 and speed byte 5 give ((4 + 1) / 10) = 0.5, so health is SixthDelay times
        // 1.5 times the energy scale.
        float powerFactor = ((_power.FirstByte + _speed.FirstByte) / 2f + 1f) / 10f;
        return GameTuning.SixthDelay * (1f + powerFactor) * GetEnergy();
    }

    public float GetEnergy()
    {
        return SharedUtilities.GetAmethystScale(_rank);
    }

    public float GetGold()
    {
        return GameTuning.SeventhDelay * GetGoldScale();
    }

    public float GetGoldScale()
    {
        return SharedUtilities.GetTurquoiseScale(_rank);
    }

    public float GetTimer()
    {
        return GameTuning.EighthDelay * GetSpeed();
    }

    public float GetSpeed()
    {
        return SharedUtilities.GetGarnetScale(_rank);
    }

    public float GetDamage()
    {
        return GameTuning.NinthDelay * GetRange();
    }

    public float GetRange()
    {
        return SharedUtilities.GetPeridotScale(_rank);
    }

    public int GetMaxLevel()
    {
        return GameTuning.FirstSlot;
    }

    public float GetPerformanceRate()
    {
        // The rate combines power, the fixed maximum level, the timer and the damage.
        return GameUtilities.CalculateRate(GetPower(), GetMaxLevel(), GetTimer(), GetDamage());
    }

    public int GetValue()
    {
        return _level;
    }

    public int GetLevel()
    {
        return _experience;
    }

    public void SetValue(int level)
    {
        _level = level;
    }

    public void SetLevel(int experience)
    {
        _experience = experience;
    }

    public bool SetValue(bool forSale)
    {
        // The argument is ignored and the result is always false.
        return false;
    }

    public Category GetCategory()
    {
        return _category;
    }

    public void SetValue(Category category)
    {
        _category = category;
    }

    public Gardener GetOwner()
    {
        return _owner;
    }

    public void SetValue(Gardener owner)
    {
        _owner = owner;
    }

    public string GetDescriptionText()
    {
        // The text starts with a line break. The rate uses one decimal in the current culture's
        // format.
        string descriptibleBaseID = "\n";

        descriptibleBaseID += GetPerformanceRate().ToString("0.0") + "\n";

        // Remove keeps only the first two or three characters of each enum name, and throws if a
        // name is shorter than that.
        descriptibleBaseID += GetPowerStat().ToString().Remove(2) + StringTable.dsy(2071793535);
        descriptibleBaseID += GetSpeedStat().ToString().Remove(2) + "\n";
        descriptibleBaseID += GetRankStat().ToString().Remove(3) + "\n";
        return descriptibleBaseID;
    }

    /// <summary>
    /// This works like GetPower, but each of the seven bonuses is valued on its own and cut
    /// to an int before they are summed.
    /// </summary>
    public int GetSellValue()
    {
        int minPower = GameTuning.GetSellValue(_power.FirstByte, StatKind.Minimum);
        int maxPower = GameTuning.GetSellValue(_power.FirstByte, StatKind.Maximum);
        // Both power bonuses use the primary power range. A bonus of 33 on a range of 10 to 15
        // gives 11.65, cut to 11.
        int powerValue = (int)(minPower + GetPowerBonus() / 100f * (maxPower - minPower));
        int powerSecondaryValue = (int)(minPower + GetPowerSecondaryBonus() / 100f * (maxPower - minPower));

        int minSpeed = GameTuning.GetSellValue(_speed.FirstByte, StatKind.Minimum);
        int maxSpeed = GameTuning.GetSellValue(_speed.FirstByte, StatKind.Maximum);
        int speedValue = (int)(minSpeed + GetSpeedBonus() / 100f * (maxSpeed - minSpeed));
        int speedSecondaryValue = (int)(minSpeed + GetSpeedSecondaryBonus() / 100f * (maxSpeed - minSpeed));
        // Both defense bonuses are valued on the speed range, since no range of their own is
        // computed.
        int defenseValue = (int)(minSpeed + GetDefenseBonus() / 100f * (maxSpeed - minSpeed));
        int defenseSecondaryValue = (int)(minSpeed + GetDefenseSecondaryBonus() / 100f * (maxSpeed - minSpeed));

        // Rank is valued through GetDisplayCost rather than GetSellValue.
        int minRank = GameTuning.GetDisplayCost(_rank.FirstByte, StatKind.Minimum);
        int maxRank = GameTuning.GetDisplayCost(_rank.FirstByte, StatKind.Maximum);
        int rankValue = (int)(minRank + GetRankBonus() / 100f * (maxRank - minRank));

        int total = powerValue + powerSecondaryValue + speedValue + speedSecondaryValue + defenseValue + defenseSecondaryValue + rankValue;
        return (int)(total * GameTuning.Bounce);
    }

    public int GetPrice()
    {
        // The sell value is scaled and truncated. With a factor of 1.5, a sell value of 40 becomes
        // a price of 60.
        return (int)(GetSellValue() * GameTuning.Radius);
    }

    public MineralType GetPowerStat()
    {
        return (MineralType)_power.FirstByte;
    }

    public byte GetPowerBonus()
    {
        return _power.SecondByte;
    }

    public byte GetPowerSecondaryBonus()
    {
        return _powerSecondary.SecondByte;
    }

    public MineralType GetSpeedStat()
    {
        return (MineralType)_speed.FirstByte;
    }

    public byte GetSpeedBonus()
    {
        return _speed.SecondByte;
    }

    public byte GetSpeedSecondaryBonus()
    {
        return _speedSecondary.SecondByte;
    }

    public byte GetDefenseBonus()
    {
        return _defense.SecondByte;
    }

    public byte GetDefenseSecondaryBonus()
    {
        return _defenseSecondary.SecondByte;
    }

    public byte GetAverageBonus()
    {
        // The six bonuses exclude rank and are averaged with integer division. The largest
        // possible sum, 6 × 255, divides back to 255, so the cast to byte never overflows.
        return (byte)((GetPowerBonus() + GetPowerSecondaryBonus() + GetSpeedBonus() + GetSpeedSecondaryBonus() + GetDefenseBonus() + GetDefenseSecondaryBonus()) / 6);
    }

    public GemType GetRankStat()
    {
        return (GemType)_rank.FirstByte;
    }

    public byte GetRankBonus()
    {
        return _rank.SecondByte;
    }
}
