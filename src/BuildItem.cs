/*
 * Describes one buildable attack item as a value type: its kind, a stored value, a level, a
 * category and an optional owner, plus textures and a cached platform item. The kind drives almost
 * everything else. GetBlockType maps it to a block type that picks the thumbnail and icon textures
 * and the entry in Names, and kind minus 4 indexes the zone tables that GetPrice reads.
 * BinaryWrite and BinaryRead store five ints in a fixed order and reload the thumbnail on read.
 * The stat getters return constants from GameTuning or zero, independent of level.
 */
using Base;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using PlatformBase;
using TreasureHunt;

/// <summary>
/// Because this is a struct, assigning it copies every field. Calling SetValue, SetLevel, SetMode
/// or GetItem(loader) on a copy leaves the original unchanged.
/// </summary>
public struct BuildItem : IMenuProvider, ILookupProvider, IBinaryWritable, IDescriptible, IDescriptibleBase, IPlayerStats
{
    /// <summary>
    /// Set to -1 by the constructor and changed only through SetMode.
    /// </summary>
    private int mode;
    private AttackKind kind;
    private int value;
    private int level;
    private Gardener owner;
    private Category category;
    private PlatformItem item;
    private Texture2D thumbnail;

    public BuildItem(AttackKind kind, int value, int level)
    {
        this.kind = kind;
        // A value equal to GameTuning.RandomSeed is kept as is; any other value is stored one
        // lower. For example, 5 is stored as 4.
        this.value = value == GameTuning.RandomSeed ? GameTuning.RandomSeed : value - 1;
        this.level = level;
        owner = null;
        category = Category.None;
        mode = -1;
        item = null;
        thumbnail = null;
        // The thumbnail is loaded eagerly through the content manager, so a BuildItem built
        // through this constructor already holds its texture.
        LoadThumbnail();
    }
    
    /// <summary>
    /// Written as the first int of every record; BinaryRead reads it and ignores it.
    /// </summary>
    private static int SerialVersionUID = 0;
    public static string DefaultName = StringTable.Get(2071791372);
    public static string AlternateName = StringTable.Get(2071791276);
    /// <summary>
    /// Has 34 entries, indexed by block type minus 102, which is kind minus 4. Only kinds 4 through
    /// 37 have an entry here.
    /// </summary>
    private static string[] Names = new string[]
        {StringTable.Get(2071791300),
         StringTable.Get(2071791338),
         StringTable.Get(2071791132),
         StringTable.Get(2071791105),
         StringTable.Get(2071791152),
         StringTable.Get(2071791193),
         StringTable.Get(2071791178),
         StringTable.Get(2071791229),
         StringTable.Get(2071791215),
         StringTable.Get(2071789982),
         StringTable.Get(2071790010),
         StringTable.Get(2071789990),
         StringTable.Get(2071790018),
         StringTable.Get(2071790062),
         StringTable.Get(2071789834),
         StringTable.Get(2071789878),
         StringTable.Get(2071789906),
         StringTable.Get(2071789950),
         StringTable.Get(2071789722),
         StringTable.Get(2071789702),
         StringTable.Get(2071789733),
         StringTable.Get(2071789770),
         StringTable.Get(2071789823),
         StringTable.Get(2071789793),
         StringTable.Get(2071789584),
         StringTable.Get(2071789625),
         StringTable.Get(2071789609),
         StringTable.Get(2071789662),
         StringTable.Get(2071789633),
         StringTable.Get(2071789673),
         StringTable.Get(2071790480),
         StringTable.Get(2071790464),
         StringTable.Get(2071790512),
         StringTable.Get(2071790501)};

    public void LoadThumbnail()
    {
        thumbnail = GetThumbnail();
    }
    
    public void BinaryWrite(System.IO.BinaryWriter writer)
    {
        // The record is exactly five int32s: version, kind, value, level and category. Owner,
        // mode, item and thumbnail are not written.
        writer.Write(SerialVersionUID);
        writer.Write((int)kind);
        writer.Write(value);
        writer.Write(level);
        writer.Write((int)category);
    }
    
    public void BinaryRead(System.IO.BinaryReader reader)
    {
        // Reads past the version int so the fields below line up with the order BinaryWrite used.
        reader.ReadInt32();
        kind = (AttackKind)reader.ReadInt32();
        // The value is restored exactly as written, without the constructor's minus-one step,
        // because the written value was already adjusted.
        SetValue(reader.ReadInt32());
        SetLevel(reader.ReadInt32());
        category = (Category)reader.ReadInt32();

        // Textures are not serialized, so the thumbnail is rebuilt from the restored kind.
        LoadThumbnail();
    }

    public PlatformItem GetItem(GamePoolLoader loader)
    {
        // Fetches lock object 109 from the loader and caches it in item. GetItem() and GetLayer
        // depend on this call having run on the same copy of the struct.
        item = (HazardTrigger)(object)loader.GetLockObject(109);
        return item;
    }

    public PlatformItem GetItem()
    {
        // Returns null until GetItem(loader) has been called on this copy.
        return item;
    }
    
    public IObjectDescription GetGenericDescription()
    {
        return (IObjectDescription)new ThemeAssets()
        {
            TitleFont = TreasureHunt.GameplayScreen.ms_frontEndFont,
            BodyFont = TreasureHunt.GameplayScreen.ms_frontEndTitleFont,
            Background = TreasureHunt.GameplayScreen.ms_frontEndBackTextureSelection,
            Frame = TreasureHunt.GameplayScreen.ms_buttonA,
            ButtonImage = TreasureHunt.GameplayScreen.ms_buttonB,
            Icon = TreasureHunt.GameplayScreen.ms_buttonX,
            Cursor = TreasureHunt.GameplayScreen.ms_buttonY,
            Title = GetDescriptionText(),
            Description = GetKind() == AttackKind.DiggerRemover ? AlternateName : DefaultName
        };
    }
    
    public Texture2D GetThumbnail()
    {
        // The content path is a fixed prefix, the block type's enum name and a fixed suffix.
        // GetIconTexture uses the same path without the suffix.
        return ServiceLocator.GetContentManager().Load<Texture2D>(StringTable.Get(2071790537) + GetBlockType().ToString() + StringTable.Get(2071790582));
    }
    
    public bool TryRestoreThumbnail()
    {
        return false;
    }

    public Texture2D GetIconTexture()
    {
        return ServiceLocator.GetContentManager().Load<Texture2D>(StringTable.Get(2071790537) + GetBlockType().ToString());
    }

    private BlockType GetBlockType()
    {
        // Kind 4 maps to block type 102, and kind 6 maps to 104. The offset keeps block types in
        // step with the Names index and with GetPrice.
        return (BlockType)(102 + ((int)kind - 4));
    }
    
    public Texture2D GetThumbnailBackground()
    {
        return ServiceLocator.GetContentManager().Load<Texture2D>(StringTable.Get(2071790562));
    }
    
    public void DrawSpecificDetails(ref Vector2 positionandorientation, SpriteBatch spriteBatch, SpriteFont spriteFont)
    {
    }
    
    public int GetLayer()
    {
        // Casts the cached item, so GetItem(loader) must have run first.
        return ((Drawable)GetItem()).Layer;
    }
    
    public DynamicMenu CreateMenu(Gardener globalHero, MenuContext globalDescriptionItem, MenuContext optionItemDescription)
    {
        return MenuActions.GetMenu(globalDescriptionItem, optionItemDescription, globalHero, GetCategory());
    }
    
    public void SetMode(int number)
    {
        this.mode = number;
    }

    public int GetMode()
    {
        return mode;
    }

    public Texture2D GetIcon()
    {
        // Icon and background are chosen by category, not by kind.
        return GameUtilities.LoadIconTexture(category);
    }

    public Texture2D GetIconBackground()
    {
        return GameUtilities.LoadVariantTexture(category);
    }

    public IntTriple GetIntTriple()
    {
        return null;
    }

    public AttackKind GetKind()
    {
        return kind;
    }

    public float GetPower()
    {
        return 0f;
    }

    public float GetPowerScale()
    {
        return 0f;
    }

    public float GetHealth()
    {
        return GameTuning.TenthDelay;
    }

    public float GetEnergy()
    {
        return 0f;
    }

    public float GetGold()
    {
        return GameTuning.EleventhDelay;
    }

    public float GetGoldScale()
    {
        return 0f;
    }

    public float GetTimer()
    {
        return GameTuning.TwelfthDelay;
    }

    public float GetSpeed()
    {
        return 0f;
    }

    public float GetDamage()
    {
        return GameTuning.Offset;
    }

    public float GetRange()
    {
        return 0f;
    }

    public int GetMaxLevel()
    {
        return GameTuning.Tier;
    }

    public float GetBonus()
    {
        return 0f;
    }

    public int GetValue()
    {
        return value;
    }

    public int GetLevel()
    {
        return level;
    }

    public void SetValue(int number)
    {
        value = number;
    }

    public bool SetValue(bool flag)
    {
        // Only echoes the flag back; no field changes.
        return flag;
    }
    
    public void SetLevel(int number)
    {
        level = number;
    }

    public Category GetCategory()
    {
        return category;
    }

    public void SetValue(Category container)
    {
        category = container;
    }

    public Gardener GetOwner()
    {
        return owner;
    }

    public void SetValue(Gardener gardener)
    {
        owner = gardener;
    }

    public string GetDescriptionText()
    {
        BlockType blockType = GetBlockType();
        // DiggerRemover returns its own string before the Names lookup runs.
        if (blockType == BlockType.BuildDiggerRemover)
        {
            return StringTable.Get(2071789982);
        }

        int index = (int)GetBlockType() - 102;
        return Names[index];
    }

    public int GetSellValue()
    {
        // Half the price, truncated toward zero: a price of 25 sells for 12.
        return (int)(GetPrice() * 0.5f);
    }

    public int GetPrice()
    {
        // Kind minus 4 is the same offset GetBlockType uses; kind 5 reads slot 1 of both zone
        // tables.
        int index = (int)kind - 4;

        if (DungeonLevelManager.GetZoneCounts()[index] != 0)
        {
            // A nonzero zone count is used directly as the price.
            return DungeonLevelManager.GetZoneCounts()[index];
        }

        int val = DungeonLevelManager.GetZoneIndices()[index];
        // Otherwise the price is ten times the secondary display cost of the zone index,
        // truncated. A display cost of 3.75 gives 37.
        return (int)(10f * GameTuning.GetDisplayCost(val, StatKind.Secondary));
    }

    public AttackKind GetAttackKind()
    {
        return kind;
    }
}
