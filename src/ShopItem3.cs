/*
 * Wraps an AppearanceGenerator as an item that the inventory, storage, shop and tile containers
 * can hold and that shared static menus act on. Trait 5 picks the display name, description and
 * value, and trait 8 holds a color index; Equip copies only these two traits onto the saved
 * appearance. CreateMenu picks a menu from the pair of contexts, and each action casts the item
 * back to ShopItem3 and moves it by the global index stored with SetMode. A record is a version
 * int followed by one int per trait, and the thumbnail is a cached render target.
 */
using System;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Base;
using PlatformBase;

/// <summary>
/// Cosmetic appearance item that can be bought, sold, stored or worn.
/// </summary>
public struct ShopItem3 : IMenuProvider, ILookupProvider, IBinaryWritable, IDescriptible, IDescriptibleBase
{
    #region Fields

    /// <summary>
    /// Global index of this item in the container that holds it. It is stored through SetMode and
    /// passed to RemoveWeaponByGlobalIndex when an action moves the item out, and stays -1 until
    /// assigned.
    /// </summary>
    private int m_index;

    private AppearanceGenerator m_appearance;

    private PlatformItem m_item;

    /// <summary>
    /// GetThumbnail fills this when it is null; since ShopItem3 is a struct, the cached value lives
    /// only in the copy whose method filled it.
    /// </summary>
    private Texture2D m_thumbnail;

    #endregion Fields

    #region Constructors and Destructors

    public ShopItem3(AppearanceGenerator appearance)
    {
        this.m_appearance = appearance;
        this.m_index = -1;
        this.m_item = null;
        this.m_thumbnail = null;
        this.RefreshThumbnail();
    }

    #endregion Constructors and Destructors

    #region Static Fields

    /// <summary>
    /// Written before the traits in every record; BinaryRead reads it back without comparing it.
    /// </summary>
    private static int Version = 0;

    /// <summary>
    /// Horizontal offset, in pixels from position.X, of the text drawn by DrawSpecificDetails.
    /// </summary>
    private static int DetailOffsetX = 225;

    /// <summary>
    /// GetGenericDescription indexes this directly by trait 5, and its 30 entries cover trait
    /// values 0 to 29.
    /// </summary>
    private static string[] Descriptions = new string[]
    {
        StringTable.Get(2071845522), StringTable.Get(2071845605), StringTable.Get(2071845499), StringTable.Get(2071844278),
        StringTable.Get(2071844182), StringTable.Get(2071844002), StringTable.Get(2071843874), StringTable.Get(2071843965),
        StringTable.Get(2071844820), StringTable.Get(2071844692), StringTable.Get(2071844499), StringTable.Get(2071844584),
        StringTable.Get(2071844475), StringTable.Get(2071843294), StringTable.Get(2071843297), StringTable.Get(2071843176),
        StringTable.Get(2071842842), StringTable.Get(2071842930), StringTable.Get(2071843803), StringTable.Get(2071843808),
        StringTable.Get(2071843685), StringTable.Get(2071843501), StringTable.Get(2071843525), StringTable.Get(2071843447),
        StringTable.Get(2071850417), StringTable.Get(2071850264), StringTable.Get(2071850281), StringTable.Get(2071850203),
        StringTable.Get(2071850018), StringTable.Get(2071850975)
    };

    /// <summary>
    /// The five menus are shared by every ShopItem3 and built during the type's static
    /// initialization, so the menu manager must already be available then. The item an action works
    /// on arrives as its IDescriptible argument. This menu is the one used for the inventory and
    /// offers Equip and PlaceOnTile.
    /// </summary>
    public static DescriptionMenuItem PrimaryMenu = new DescriptionMenuItem(ServiceLocator.GetDynamicMenuManager(), StringTable.Get(2071790379), StringTable.Get(2071802312), new MenuAction(Equip), new MenuAction(PlaceOnTile));

    public static DescriptionMenuItem SecondaryMenu = new DescriptionMenuItem(ServiceLocator.GetDynamicMenuManager(), StringTable.Get(2071790375), null, new MenuAction(PutInStorage), null);

    public static DescriptionMenuItem TertiaryMenu = new DescriptionMenuItem(ServiceLocator.GetDynamicMenuManager(), StringTable.Get(2071790419), null, new MenuAction(TakeFromStorage), null);

    public static DescriptionMenuItem QuaternaryMenu = new DescriptionMenuItem(ServiceLocator.GetDynamicMenuManager(), StringTable.Get(2071792744), null, new MenuAction(Buy), null);

    public static DescriptionMenuItem QuinaryMenu = new DescriptionMenuItem(ServiceLocator.GetDynamicMenuManager(), StringTable.Get(2071802309), null, new MenuAction(Sell), null);

    #endregion Static Fields

    #region Public Methods and Operators

    public void RefreshThumbnail()
    {
        this.m_thumbnail = this.GetThumbnail();
    }

    /// <summary>
    /// Creates a random appearance for the given tier.
    /// </summary>
    public static AppearanceGenerator CreateAppearance(int tier)
    {
        Random random = GameTuning.RandomSource;
        int roll = random.Next(0, 100);
        byte index = DungeonLevelManager.PickWeightedIndex(DungeonLevelManager.GetWeightTable()[tier], GameTuning.ItemFlag.ShopRangeStart, GameTuning.ItemFlag.ShopRangeEnd, roll, (byte)100);
        // A pick of 100 is folded to 0, and trait 5 becomes 10 plus the pick. For example, a pick
        // of 3 gives trait 5 = 13.
        index = index == 100 ? (byte)0 : index;
        int baseIndex = 10;
        int colorIndex = random.Next(0, AppearanceGenerator.SecondaryColors.Length);
        // Every trait except 5 and 8 stays 0, and the color index is drawn against
        // SecondaryColors.Length.
        int[] traits = new int[9];
        traits[5] = baseIndex + index;
        traits[8] = colorIndex;
        return new AppearanceGenerator(traits);
    }

    public void BinaryWrite(BinaryWriter writer)
    {
        writer.Write(Version);
        for (int i = 0; i < this.m_appearance.Traits.Length; i++)
        {
            writer.Write(this.m_appearance.Traits[i]);
        }
    }

    public void BinaryRead(BinaryReader reader)
    {
        reader.ReadInt32();
        // Reading fills a fresh generator built on a 9-element array, so the record must hold as
        // many trait ints as that generator's Traits has. A shorter stream makes ReadInt32 throw
        // EndOfStreamException.
        int[] traits = new int[9];
        this.m_appearance = new AppearanceGenerator(traits);
        for (int i = 0; i < this.m_appearance.Traits.Length; i++)
        {
            this.m_appearance.Traits[i] = reader.ReadInt32();
        }

        this.RefreshThumbnail();
    }

    public PlatformItem GetItem(GamePoolLoader pool)
    {
        // Takes a fixed pool object as an ItemTrigger and caches it in m_item; GetItem() and
        // GetLayer return null data until this has run.
        this.m_item = (ItemTrigger)pool.GetLockObject(114);
        return this.m_item;
    }

    public PlatformItem GetItem()
    {
        return this.m_item;
    }

    public IObjectDescription GetGenericDescription()
    {
        // Title comes from GetDescriptionText and Description from Descriptions[trait 5], so trait
        // 5 must stay within 0 to 29. The fonts and textures are static fields of GameplayScreen.
        return new ThemeAssets
        {
            TitleFont = TreasureHunt.GameplayScreen.ms_frontEndFont,
            BodyFont = TreasureHunt.GameplayScreen.ms_frontEndTitleFont,
            Background = TreasureHunt.GameplayScreen.ms_frontEndBackTextureSelection,
            Frame = TreasureHunt.GameplayScreen.ms_buttonA,
            ButtonImage = TreasureHunt.GameplayScreen.ms_buttonB,
            Icon = TreasureHunt.GameplayScreen.ms_buttonX,
            Cursor = TreasureHunt.GameplayScreen.ms_buttonY,
            Title = this.GetDescriptionText(),
            Description = Descriptions[this.m_appearance.Traits[5]]
        };
    }

    public Texture2D GetThumbnail()
    {
        if (this.m_thumbnail == null)
        {
            SpriteBatch batch = ServiceLocator.GetSpriteRenderer().GetSpriteBatch();
            // Renders the appearance with the shared sprite batch, and the resulting render target
            // itself becomes the cached thumbnail.
            RenderTarget2D target = ServiceLocator.GetSpriteRenderer().RenderPreview(batch, this.m_appearance);
            this.m_thumbnail = target;
        }

        return this.m_thumbnail;
    }

    /// <summary>
    /// Rebuilds the thumbnail if its content was lost.
    /// </summary>
    public bool RestoreThumbnailIfLost()
    {
        // This expects a thumbnail to exist, as it does after the constructor or BinaryRead. When
        // the graphics device loses the render target's content, the cache is cleared and rendered
        // again. The method returns true only when it rebuilt the thumbnail.
        if (((RenderTarget2D)this.m_thumbnail).IsContentLost)
        {
            this.m_thumbnail = null;
            this.GetThumbnail();
            return true;
        }

        return false;
    }

    public Texture2D GetThumbnailBackground()
    {
        return ServiceLocator.GetContentManager().Load<Texture2D>(StringTable.Get(2071850948));
    }

    public void DrawSpecificDetails(ref Vector2 position, SpriteBatch batch, SpriteFont font)
    {
        // position is passed by ref, so the caller's position also moves 120 pixels down.
        position.Y = position.Y + 120f;
        batch.DrawString(font, StringTable.Get(2071850772), new Vector2(position.X + DetailOffsetX, position.Y), Color.White, 0f, Vector2.Zero, DescriptionMenuItem.textScale, SpriteEffects.None, 0f);
    }

    public int GetLayer()
    {
        return this.GetItem().Layer;
    }

    public DynamicMenu CreateMenu(Gardener gardener, MenuContext context, MenuContext subContext)
    {
        // With Inventory as the context the item gets Equip and PlaceOnTile. Storage with
        // Inventory gives PutInStorage, and Storage with Storage gives TakeFromStorage. Shop with
        // Inventory gives Sell, and Shop with Shop gives Buy. Any other pair returns null, so
        // callers must handle a missing menu.
        switch (context)
        {
            case MenuContext.Inventory:
                return PrimaryMenu;
            case MenuContext.Storage:
                switch (subContext)
                {
                    case MenuContext.Inventory:
                        return SecondaryMenu;
                    case MenuContext.Storage:
                        return TertiaryMenu;
                    default:
                        return null;
                }
            case MenuContext.Shop:
                switch (subContext)
                {
                    case MenuContext.Inventory:
                        return QuinaryMenu;
                    case MenuContext.Shop:
                        return QuaternaryMenu;
                    default:
                        return null;
                }
            default:
                return null;
        }
    }

    public void SetMode(int index)
    {
        this.m_index = index;
    }

    public int GetMode()
    {
        return this.m_index;
    }

    public Texture2D GetIcon()
    {
        return ServiceLocator.GetContentManager().Load<Texture2D>(StringTable.Get(2071808133));
    }

    public Texture2D GetIconBackground()
    {
        return ServiceLocator.GetContentManager().Load<Texture2D>(StringTable.Get(2071808133));
    }

    public string GetDescriptionText()
    {
        // Trait 5 is shifted by 41 into DisplayNames, and the shifted index chooses the wording.
        // Up to 50 (trait 5 at most 9) adds a primary color name, 51 to 56 (trait 5 from 10 to 15)
        // adds a secondary one, and anything higher adds only a fixed suffix. Example: trait 5 =
        // 13 gives 54, so SecondaryColorNames[trait 8] is used.
        int nameIndex = this.m_appearance.Traits[5] + 41;
        string name = AppearanceGenerator.DisplayNames[nameIndex];
        string result = string.Empty;
        if (nameIndex <= 50)
        {
            string colorName = AppearanceGenerator.PrimaryColorNames[this.m_appearance.Traits[8]];
            result = string.Concat(name, StringTable.Get(2071850786), colorName, StringTable.Get(2071845793));
        }
        else if (nameIndex <= 56)
        {
            string colorName = AppearanceGenerator.SecondaryColorNames[this.m_appearance.Traits[8]];
            result = string.Concat(name, StringTable.Get(2071850832), colorName, StringTable.Get(2071845793));
        }
        else
        {
            result = string.Concat(name, StringTable.Get(2071850830));
        }

        return result;
    }

    public int GetSellValue()
    {
        // Trait values below TierCount all sell for the same computed amount. Higher values index
        // ScoreTable from zero, so trait TierCount + 3 reads ScoreTable[3].
        if (this.m_appearance.Traits[5] < AppearanceGenerator.TierCount)
        {
            return (int)(GameTuning.GetDisplayCost(1, StatKind.Primary) * GameTuning.EnemySpeed);
        }

        return GameTuning.ScoreTable[this.m_appearance.Traits[5] - AppearanceGenerator.TierCount];
    }

    public int GetPrice()
    {
        // The buy price is the sell value scaled by EnemyRange and truncated toward zero, so
        // buying and selling differ by that factor.
        int price = (int)(this.GetSellValue() * GameTuning.EnemyRange);
        return price;
    }

    /// <summary>
    /// Equips the appearance and puts the previous one into the inventory.
    /// </summary>
    public static void Equip(PlayerIndex? playerIndex, IDescriptible item, HeroBase hero)
    {
        Gardener gardener = (Gardener)hero;
        ShopItem3 shopItem = (ShopItem3)item;
        ItemContainer inventory = gardener.GetInventory();
        AppearanceGenerator appearance = Gardener.SaveSession.GetAttributes();
        // Only traits 5 and 8 come from the item, and the rest of the saved appearance is kept.
        // ExchangeAttributes stores the result, and whatever it returns is added back to the
        // inventory as a new item.
        appearance.Traits[5] = shopItem.m_appearance.Traits[5];
        appearance.Traits[8] = shopItem.m_appearance.Traits[8];
        AppearanceGenerator previous = Gardener.SaveSession.ExchangeAttributes(appearance);
        inventory.RemoveWeaponByGlobalIndex(shopItem.GetMode());
        inventory.TryAddWeaponFromTemplate(previous);
        inventory.RaiseCleared();
        HeroAnimator animator = (HeroAnimator)gardener.TextureUpdater;
        // The hero is redrawn with the new look only when it has an animator. Play mode 0 selects
        // the active item, and any other mode selects the active tool.
        if (animator != null)
        {
            AttackController controller = (int)gardener.GetPlayMode() == 0 ? gardener.GetActiveItem() : gardener.GetActiveTool();
            ServiceLocator.GetSpriteRenderer().RenderLayout(ref animator, controller.GetSequence(), Gardener.SaveSession.GetAttributes(), 0);
        }

        MusicPlayer.Audio.PlaySoundEffect(45);
    }

    public AppearanceGenerator GetAppearance()
    {
        return this.m_appearance;
    }

    #endregion Public Methods and Operators

    #region Methods

    /// <summary>
    /// Moves the item from the storage into the inventory.
    /// </summary>
    private static void TakeFromStorage(PlayerIndex? playerIndex, IDescriptible item, HeroBase hero)
    {
        ItemContainer inventory = ((Gardener)hero).GetInventory();
        // The item leaves storage only after the inventory has accepted it, so a full inventory
        // leaves the item where it was and plays the other effect.
        if (inventory.TryAddWeapon((ShopItem3)item))
        {
            GardenLevel level = ((Gardener)hero).GetCurrentScene();
            ItemContainer storage = level.GetLeftSpawner();
            storage.RemoveWeaponByGlobalIndex(((ShopItem3)item).GetMode());
            MusicPlayer.Audio.PlaySoundEffect(45);
            return;
        }

        MusicPlayer.Audio.PlaySoundEffect(68);
    }

    /// <summary>
    /// Moves the item from the inventory into the storage.
    /// </summary>
    private static void PutInStorage(PlayerIndex? playerIndex, IDescriptible item, HeroBase hero)
    {
        GardenLevel level = ((Gardener)hero).GetCurrentScene();
        ItemContainer storage = level.GetLeftSpawner();
        if (storage.TryAddWeapon((ShopItem3)item))
        {
            ItemContainer inventory = ((Gardener)hero).GetInventory();
            inventory.RemoveWeaponByGlobalIndex(((ShopItem3)item).GetMode());
            MusicPlayer.Audio.PlaySoundEffect(45);
            return;
        }

        MusicPlayer.Audio.PlaySoundEffect(68);
    }

    /// <summary>
    /// Buys the item from the shop when there are enough coins and room in the bag.
    /// </summary>
    private static void Buy(PlayerIndex? playerIndex, IDescriptible item, HeroBase hero)
    {
        ShopItem3 shopItem = (ShopItem3)item;
        float price = shopItem.GetPrice();
        Gardener gardener = (Gardener)hero;
        ItemContainer inventory = ((Gardener)hero).GetInventory();
        // Both checks run before anything changes. Without enough coins, or with a full bag,
        // nothing moves and only the failure effect plays.
        if (gardener.GetCoins() >= price && !gardener.CheckBagFull())
        {
            gardener.SetCoins(gardener.GetCoins() - (int)price);
            gardener.GetCurrentScene().GetRightSpawner().RemoveWeaponByGlobalIndex(shopItem.GetMode());
            inventory.TryAddWeapon(shopItem);
            inventory.RaiseCleared();
            MusicPlayer.Audio.PlaySoundEffect(61);
            return;
        }

        MusicPlayer.Audio.PlaySoundEffect(68);
    }

    /// <summary>
    /// Sells the item from the inventory.
    /// </summary>
    private static void Sell(PlayerIndex? playerIndex, IDescriptible item, HeroBase hero)
    {
        ShopItem3 shopItem = (ShopItem3)item;
        Gardener gardener = (Gardener)hero;
        // Selling has no checks: the hero gains GetSellValue, not GetPrice, and the item leaves
        // the inventory without a sound.
        gardener.SetCoins(gardener.GetCoins() + shopItem.GetSellValue());
        ItemContainer inventory = ((Gardener)hero).GetInventory();
        inventory.RemoveWeaponByGlobalIndex(shopItem.GetMode());
    }

    /// <summary>
    /// Moves the item from the inventory into the tile inventory.
    /// </summary>
    private static void PlaceOnTile(PlayerIndex? playerIndex, IDescriptible item, HeroBase hero)
    {
        ShopItem3 shopItem = (ShopItem3)item;
        ItemContainer inventory = ((Gardener)hero).GetInventory();
        // The item leaves the inventory only after the tile inventory accepted it.
        if (((Gardener)hero).GetTileInventory().TryAddWeapon(shopItem))
        {
            inventory.RemoveWeaponByGlobalIndex(shopItem.GetMode());
            MusicPlayer.Audio.PlaySoundEffect(68);
            return;
        }

        MusicPlayer.Audio.PlaySoundEffect(65);
    }

    #endregion Methods
}
