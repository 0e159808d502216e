/*
 * A value type holding four byte pairs plus value, level, category, mode, owner, item and a cached
 * thumbnail texture. It acts as a menu provider, a description source, a binary record and a stats
 * provider. In each pair the first byte is cast to a mineral or gem type and the second is a
 * weight read as a percentage. GameTuning and SharedUtilities scale these into power, health, sell
 * value and price. Because it is a struct, setters and cached fields change only the copy they are
 * called on.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using System.IO;
using Base;
using PlatformBase;
using TreasureHunt;

public struct LevelThumbnail : IMenuProvider, ILookupProvider, Base.IBinaryWritable, Base.IDescriptible, Base.IDescriptibleBase, IPlayerStats
{
    public LevelThumbnail(BytePair firstPair, BytePair secondPair, BytePair thirdPair, BytePair fourthPair, int value, int level)
    {
        this.isEmpty = false;
        this.firstPair = firstPair;
        this.secondPair = secondPair;
        this.thirdPair = thirdPair;
        this.fourthPair = fourthPair;
        // A value equal to GameTuning.RandomSeed is stored unchanged, and any other value is
        // stored one lower, so 5 becomes 4.
        this.value = value == GameTuning.RandomSeed ? GameTuning.RandomSeed : value - 1;
        this.level = level;
        this.gardener = null;
        this.category = default(Category);
        this.mode = (-1);
        this.item = null;
        this.thumbnail = null;
        // A struct constructor must assign every field before it calls an instance method, so the
        // thumbnail is refreshed only at the end.
        this.RefreshThumbnail();
    }

    /// <summary>
    /// Each pair starts as (0, 10). The seed value still goes through the decrement above, and the
    /// chained constructor renders the thumbnail before isEmpty becomes true.
    /// </summary>
    public LevelThumbnail(bool empty) : this(new BytePair(0, 10), new BytePair(0, 10), new BytePair(0, 10), new BytePair(0, 10), ((int)GameTuning.FirstWaveSeed), ((int)GameTuning.FirstWave))
    {
        this.isEmpty = true;
    }

    static LevelThumbnail()
    {
    }

    public void RefreshThumbnail()
    {
        this.thumbnail = this.GetThumbnail();
    }

    public void BinaryWrite(BinaryWriter writer)
    {
        // The fields are written in this order: version header, four pairs, value, level,
        // category, empty flag. BinaryRead must consume them in the same order. Mode, owner, item
        // and thumbnail are not written.
        writer.Write(LevelThumbnail.formatVersion);
        this.firstPair.BinaryWrite(writer);
        this.secondPair.BinaryWrite(writer);
        this.thirdPair.BinaryWrite(writer);
        this.fourthPair.BinaryWrite(writer);
        writer.Write(((int)this.value));
        writer.Write(((int)this.level));
        writer.Write((int)this.category);
        writer.Write(this.isEmpty);
    }

    public void BinaryRead(BinaryReader reader)
    {
        // The version header is read and discarded.
        reader.ReadInt32();
        // Each pair is reset to default before its own BinaryRead fills it.
        this.firstPair = default(BytePair);
        this.firstPair.BinaryRead(reader);
        this.secondPair = default(BytePair);
        this.secondPair.BinaryRead(reader);
        this.thirdPair = default(BytePair);
        this.thirdPair.BinaryRead(reader);
        this.fourthPair = default(BytePair);
        this.fourthPair.BinaryRead(reader);
        // SetValue stores the raw number with no decrement, so a written value reads back
        // unchanged.
        this.SetValue(reader.ReadInt32());
        this.SetLevel(reader.ReadInt32());
        this.category = (Category)reader.ReadInt32();
        this.isEmpty = reader.ReadBoolean();
        // The texture is rebuilt because the pairs it depends on may have changed.
        this.RefreshThumbnail();
    }

    public PlatformItem GetItem(GamePoolLoader loader)
    {
        // The lock object found under 105 must be a GardenTrigger or the cast throws. It is cached
        // so the parameterless GetItem and GetLayer can return it later.
        this.item = ((GardenTrigger)loader.GetLockObject(105));
        return this.item;
    }

    public PlatformItem GetItem()
    {
        return this.item;
    }

    public IObjectDescription GetGenericDescription()
    {
        return GameUtilities.BuildObjectDescription(this.GetDescriptionText());
    }

    public Texture2D GetThumbnail()
    {
        return GameUtilities.EnsureRenderTarget(this.thumbnail, this);
    }

    public bool TryRestoreThumbnail()
    {
        if (GameUtilities.RecreateLostTarget(this.thumbnail, this) != null)
        {
            // The stored texture comes from a second RecreateLostTarget call, not from the one
            // that was tested for null.
            this.thumbnail = GameUtilities.RecreateLostTarget(this.thumbnail, this);
            return true;
        }
        return false;
    }

    public Texture2D GetThumbnailBackground()
    {
        return ServiceLocator.GetContentManager().Load<Texture2D>("Environment/Area/Matter/GameplayFactor/StatFactor");
    }

    public void DrawSpecificDetails(ref Microsoft.Xna.Framework.Vector2 pos, Microsoft.Xna.Framework.Graphics.SpriteBatch spriteBatch, Microsoft.Xna.Framework.Graphics.SpriteFont spriteFont)
    {
        bool flag = false;
        GameUtilities.DrawStatComparison(this, ref pos, spriteBatch, spriteFont, flag);
    }

    public int GetLayer()
    {
        // This dereferences the cached item, so it throws until GetItem(loader) has stored a
        // non-null item in this copy.
        return this.GetItem().Layer;
    }

    public PlatformBase.DynamicMenu CreateMenu(Gardener gardener, MenuContext primaryContext, MenuContext secondaryContext)
    {
        return GameUtilities.SelectMenu(primaryContext, secondaryContext, gardener, this.GetCategory());
    }

    public void SetMode(int id)
    {
        this.mode = id;
    }

    public int GetMode()
    {
        return this.mode;
    }

    public Texture2D GetIcon()
    {
        return GameUtilities.LoadIconTexture(this.category);
    }

    public Texture2D GetIconBackground()
    {
        return GameUtilities.LoadVariantTexture(this.category);
    }

    public IntTriple GetIntTriple()
    {
        // The third slot comes from the fourth pair, through GetThirdColor.
        int[] array = new int[3];
        array[0] = (int)this.GetFirstColor();
        array[1] = (int)this.GetSecondColor();
        array[2] = (int)this.GetThirdColor();
        return new IntTriple(array);
    }

    public AttackKind GetAttackKind()
    {
        return default(AttackKind);
    }

    public float GetPower()
    {
        // Power interpolates the first pair's cost range by the first weight and the second pair's
        // range by the integer mean of the second and third weights, then averages the two
        // results. For example, range 10–20 at weight 50 gives 15, and range 4–8 at weights 31 and
        // 70 gives a mean of 50 and so 6. That averages to 10.5, which is divided by ThirdStep and
        // multiplied by the power scale.
        int num = GameTuning.GetScaledCost((int)this.firstPair.FirstByte, StatKind.Minimum);
        int num2 = GameTuning.GetScaledCost((int)this.firstPair.FirstByte, StatKind.Maximum);
        int num3 = this.GetFirstWeight();
        // A weight above 100 extrapolates past the maximum.
        float num4 = (float)num + ((float)num3 / 100f) * (float)(num2 - num);
        int num5 = GameTuning.GetScaledCost((int)this.secondPair.FirstByte, StatKind.Minimum);
        int num6 = GameTuning.GetScaledCost((int)this.secondPair.FirstByte, StatKind.Maximum);
        int num7 = ((int)this.GetSecondWeight() + (int)this.GetThirdWeight()) / 2;
        float num8 = (float)num5 + ((float)num7 / 100f) * (float)(num6 - num5);
        float num9 = (num4 + num8) / 2f;
        return (float)(num9 / GameTuning.ThirdStep) * this.GetPowerScale();
    }

    public float GetPowerScale()
    {
        return SharedUtilities.GetOnyxScale(this.fourthPair);
    }

    public float GetHealth()
    {
        // The sum is done in float, so first bytes 3 and 4 give (3.5 + 1) / 10 = 0.45, and health
        // is then MediumDelay × 1.45 × energy.
        float num = ((float)(this.firstPair.FirstByte + (float)this.secondPair.FirstByte) / 2f + 1f) / 10f;
        return GameTuning.MediumDelay * (1f + num) * this.GetEnergy();
    }

    public float GetEnergy()
    {
        return SharedUtilities.GetAmethystScale(this.fourthPair);
    }

    public float GetGold()
    {
        // Gold, timer and damage follow one pattern: a GameTuning constant times a SharedUtilities
        // scale read from the fourth pair.
        return GameTuning.LongDelay * this.GetGoldScale();
    }

    public float GetGoldScale()
    {
        return SharedUtilities.GetTurquoiseScale(this.fourthPair);
    }

    public float GetTimer()
    {
        return GameTuning.HoldDelay * this.GetSpeed();
    }

    public float GetSpeed()
    {
        return SharedUtilities.GetGarnetScale(this.fourthPair);
    }

    public float GetDamage()
    {
        return GameTuning.ExtendedDelay * this.GetRange();
    }

    public float GetRange()
    {
        return SharedUtilities.GetPeridotScale(this.fourthPair);
    }

    public int GetMaxLevel()
    {
        return GameTuning.FirstWave;
    }

    public float GetRate()
    {
        // The rate combines power, the fixed maximum level, timer and damage, so it changes
        // whenever any pair changes.
        return GameUtilities.CalculateRate(this.GetPower(), this.GetMaxLevel(), this.GetTimer(), this.GetDamage());
    }

    public int GetValue()
    {
        return this.value;
    }

    public int GetLevel()
    {
        return this.level;
    }

    public void SetValue(int value)
    {
        this.value = value;
    }

    public bool SetValue(bool flag)
    {
        // Only the argument is returned, and no field is touched.
        return flag;
    }

    public void SetLevel(int value)
    {
        this.level = value;
    }

    public Category GetCategory()
    {
        return this.category;
    }

    /// <summary>
    /// The SetValue overloads differ only by argument type: an int sets value, a Category sets
    /// category and a Gardener sets owner.
    /// </summary>
    public void SetValue(Category category)
    {
        this.category = category;
    }

    public Gardener GetOwner()
    {
        return this.gardener;
    }

    public void SetValue(Gardener gardener)
    {
        this.gardener = gardener;
    }

    public string GetDescriptionText()
    {
        if (!this.isEmpty)
        {
            // Remove(2) and Remove(3) keep the first two or three characters of each type's
            // ToString(). A name, or an undefined value's digit string, shorter than that throws
            // ArgumentOutOfRangeException.
            return "Resonant beat of " + this.GetRate().ToString("F5") + "bpm with " + this.GetFirstColor().ToString().Remove(2) + " incoherence, " + this.GetSecondColor().ToString().Remove(2) + "bpm with " + this.GetThirdColor().ToString().Remove(3);
        }
        return "Empty Cadence";
    }

    public int GetSellValue()
    {
        // Sell value sums four interpolations, each truncated to int. The first uses the first
        // pair with the first weight, the next two use the second pair's range with the second and
        // third weights, and the last uses the fourth pair's display-cost range with the fourth
        // weight. For example, range 10–20 at weight 25 yields 12. The total is scaled by Bounce
        // and truncated.
        int num = GameTuning.GetSellValue(this.firstPair.FirstByte, StatKind.Minimum);
        int num2 = GameTuning.GetSellValue(this.firstPair.FirstByte, StatKind.Maximum);
        int num3 = this.GetFirstWeight();
        int num4 = (int)((float)num + ((float)num3 / 100f) * (float)(num2 - num));
        int num5 = GameTuning.GetSellValue(this.secondPair.FirstByte, StatKind.Minimum);
        int num6 = GameTuning.GetSellValue(this.secondPair.FirstByte, StatKind.Maximum);
        int num7 = (int)this.GetSecondWeight();
        int num8 = (int)this.GetThirdWeight();
        int num9 = (int)((float)num5 + ((float)num7 / 100f) * (float)(num6 - num5));
        int num10 = (int)((float)num5 + ((float)num8 / 100f) * (float)(num6 - num5));
        int num11 = GameTuning.GetDisplayCost(this.fourthPair.FirstByte, StatKind.Minimum);
        int num12 = GameTuning.GetDisplayCost(this.fourthPair.FirstByte, StatKind.Maximum);
        int num13 = (int)this.GetFourthWeight();
        int num14 = (int)((float)num11 + ((float)num13 / 100f) * (float)(num12 - num11));
        int num15 = num4 + num9 + num10 + num14;
        return (int)((float)num15 * GameTuning.Bounce);
    }

    public int GetPrice()
    {
        // The price is the sell value scaled by Radius and truncated toward zero.
        return (int)((float)this.GetSellValue() * GameTuning.Radius);
    }

    public MineralType GetFirstColor()
    {
        return (MineralType)this.firstPair.FirstByte;
    }

    public byte GetFirstWeight()
    {
        return this.firstPair.SecondByte;
    }

    public MineralType GetSecondColor()
    {
        return (MineralType)this.secondPair.FirstByte;
    }

    public byte GetSecondWeight()
    {
        return this.secondPair.SecondByte;
    }

    public byte GetThirdWeight()
    {
        return this.thirdPair.SecondByte;
    }

    public byte GetAverageWeight()
    {
        // Integer division keeps the result in byte range, since 255 × 3 / 3 = 255, and weights
        // 10, 11 and 12 give 11.
        return (byte)(((int)this.GetFirstWeight() + (int)this.GetSecondWeight() + (int)this.GetThirdWeight()) / 3);
    }

    public GemType GetThirdColor()
    {
        // The third colour is read from the fourth pair's first byte as a GemType.
        return (GemType)this.fourthPair.FirstByte;
    }

    public byte GetFourthWeight()
    {
        return this.fourthPair.SecondByte;
    }

    /// <summary>
    /// This is static and shared by every instance, and it is written as the header of each record.
    /// </summary>
    private static int formatVersion;
    /// <summary>
    /// The constructor sets this to -1, and serialization never stores it.
    /// </summary>
    private int mode;
    private BytePair firstPair;
    private BytePair secondPair;
    private BytePair thirdPair;
    private BytePair fourthPair;
    private int value;
    private int level;
    private Gardener gardener;
    private Category category;
    private PlatformItem item;
    private Texture2D thumbnail;
    private bool isEmpty;
}
