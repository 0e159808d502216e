/*
 * Defines a shop item value type, an animated describable actor and a trigger that opens a
 * treasure map screen. ShopItem2 wraps a BytePair, reading the first byte as a MineralType and
 * table index and the second as a quantity. It serializes as a magic int plus the pair, supplies
 * description and texture data, and picks one of five shared static menu entries from a menu
 * context and an item context. The entries' handlers move items between the hero's inventory, the
 * current level's left-spawner container and the tile inventory, or turn them into coins, removing
 * them by the index set through SetMode. BankEntryTrigger's single entry pushes a
 * TreasureMapScreen for the level's bank manager.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using PlatformBase;
using System.IO;
using Base;
using TreasureHunt;

#region StructShopItem2

public struct ShopItem2 : IMenuProvider, ILookupProvider, IBinaryWritable,
    IDescriptible, IDescriptibleBase
{
    /// <summary>
    /// FirstByte is read as the MineralType and used to index ms_descriptions and
    /// LevelDescriptor.textureNames; SecondByte is the quantity.
    /// </summary>
    private BytePair m_data;	// kind and quantity
    /// <summary>
    /// Index set through SetMode and passed by the handlers to RemoveArmorByGlobalIndex; it is -1
    /// until SetMode runs.
    /// </summary>
    private int m_menuId;
    /// <summary>
    /// Stays null until GetItem(loader) runs; GetItem() and GetLayer read this cached value.
    /// </summary>
    private PlatformItem m_item;

    /// <summary>
    /// Written ahead of each item's pair; BinaryRead skips it without checking it.
    /// </summary>
    private static int ms_uniqueIOMagic = 0;
    /// <summary>
    /// Added to avPosition.X when DrawSpecificDetails places the quantity line.
    /// </summary>
    private static int ms_descriptionXOffset = 330;

    #region Menu actions

    /// <summary>
    /// All five entries are static, so every ShopItem2 shares them and CreateMenu only selects one.
    /// As wired, EquipEntry runs OnEquip, UpgradeEntry runs OnStore, SellEntry runs OnRetrieve,
    /// RefillEntry runs OnSell, and LockedEntry has no action. EquipEntry passes its label and
    /// action in the third and fifth arguments, while the others use the second and fourth.
    /// </summary>
    public static DescriptionMenuItem EquipEntry =
        new DescriptionMenuItem(
            ServiceLocator.GetDynamicMenuManager(),
            null,
            StringTable.Get( 2071802312 ),
            null,
            new MenuAction( OnEquip ) );

    public static DescriptionMenuItem UpgradeEntry =
        new DescriptionMenuItem(
            ServiceLocator.GetDynamicMenuManager(),
            StringTable.Get( 2071790375 ),
            null,
            new MenuAction( OnStore ),
            null );

    public static DescriptionMenuItem SellEntry =
        new DescriptionMenuItem(
            ServiceLocator.GetDynamicMenuManager(),
            StringTable.Get( 2071790419 ),
            null,
            new MenuAction( OnRetrieve ),
            null );

    public static DescriptionMenuItem LockedEntry =
        new DescriptionMenuItem(
            ServiceLocator.GetDynamicMenuManager(),
            StringTable.Get( 2071792744 ),
            null,
            null,
            null );

    public static DescriptionMenuItem RefillEntry =
        new DescriptionMenuItem(
            ServiceLocator.GetDynamicMenuManager(),
            StringTable.Get( 2071802309 ),
            null,
            new MenuAction( OnSell ),
            null );

    #endregion

    public static string[] MenuLabels = new string[]
    {
        StringTable.Get( 2071825493 ),
        StringTable.Get( 2071825506 ),
        StringTable.Get( 2071826355 ),
        StringTable.Get( 2071826368 ),
        StringTable.Get( 2071826193 ),
        StringTable.Get( 2071826222 ),
        StringTable.Get( 2071826303 ),
        StringTable.Get( 2071826060 ),
        StringTable.Get( 2071826141 ),
        StringTable.Get( 2071826154 ),
    };

    /// <summary>
    /// Indexed by (int)GetItemKind() in GetGenericDescription, so the kind byte must stay below the
    /// ten entries here.
    /// </summary>
    private static string[] ms_descriptions = new string[]
    {
        StringTable.Get( 2071825979 ),
        StringTable.Get( 2071824807 ),
        StringTable.Get( 2071824713 ),
        StringTable.Get( 2071824607 ),
        StringTable.Get( 2071824478 ),
        StringTable.Get( 2071825392 ),
        StringTable.Get( 2071825054 ),
        StringTable.Get( 2071824939 ),
        StringTable.Get( 2071823781 ),
        StringTable.Get( 2071823652 ),
    };

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="data">Kind and quantity</param>
    public ShopItem2( BytePair data )
    {
        m_data = data;
        // A struct constructor must assign every field; the menu index starts at -1 and the cached
        // item at null.
        m_menuId = -1;
        m_item = null;
    }

    #region IO

    /// <summary>
    /// Writer
    /// </summary>
    /// <param name="writer"></param>
    public void BinaryWrite( BinaryWriter writer )
    {
        writer.Write( ms_uniqueIOMagic );
        m_data.BinaryWrite( writer );
    }

    /// <summary>
    /// Reader
    /// </summary>
    /// <param name="reader"></param>
    public void BinaryRead( BinaryReader reader )
    {
        //  skip uniqueIOMagic
        reader.ReadInt32();

        // Only the pair comes from the stream; m_menuId and m_item keep whatever values they
        // already had.
        m_data = new BytePair();

        m_data.BinaryRead( reader );
    }

    #endregion

    #region Implementing ILookupProvider

    public PlatformItem GetItem( GamePoolLoader loader )
    {
        // Always asks the loader for lock object 111, whatever this item's data is. The explicit
        // cast throws InvalidCastException if that object is not a MineralSellerTrigger. Because
        // ShopItem2 is a struct, the cached value lands only in the copy this method is called on.
        m_item = ( MineralSellerTrigger )loader.GetLockObject( 111 );
        return m_item;
    }

    public PlatformItem GetItem()
    {
        return m_item;
    }

    #endregion

    #region Implementing IDescriptibleBase

    /// <summary>
    /// The title is the MineralType name and the description is the matching ms_descriptions entry;
    /// fonts and textures come from GameplayScreen statics.
    /// </summary>
    public IObjectDescription GetGenericDescription()
    {
        return new ThemeAssets
        {
            TitleFont = GameplayScreen.ms_frontEndFont,
            BodyFont = GameplayScreen.ms_frontEndTitleFont,
            Background
                = GameplayScreen.ms_frontEndBackTextureSelection,
            Frame = GameplayScreen.ms_buttonA,
            ButtonImage = GameplayScreen.ms_buttonB,
            Icon = GameplayScreen.ms_buttonX,
            Cursor = GameplayScreen.ms_buttonY,
            Title = GetItemKind().ToString(),
            Description = ms_descriptions[ ( int )GetItemKind() ],
        };
    }
    public Texture2D GetThumbnail()
    {
        // The texture name is taken from LevelDescriptor.textureNames at the kind byte;
        // ContentManager.Load caches by asset name, so repeated calls reuse the loaded texture.
        return ServiceLocator.GetContentManager().Load<Texture2D>(
            LevelDescriptor.textureNames[ ( int )m_data.FirstByte ] );
    }
    public Texture2D GetThumbnailBackground()
    {
        return ServiceLocator.GetContentManager()
            .Load<Texture2D>( StringTable.Get( 2071823557 ) );
    }
    public void DrawSpecificDetails( ref Vector2 avPosition,
        SpriteBatch spriteBatch, SpriteFont sFont )
    {
        // avPosition is passed by ref, so the 90-unit downward move stays in the caller's vector
        // after this method returns.
        avPosition.Y += 90f;

        // Draws the label text followed by the quantity, shifted right by ms_descriptionXOffset
        // and scaled by DescriptionMenuItem.textScale.
        spriteBatch.DrawString( sFont, StringTable.Get( 2071808366 ) + GetQuantity().ToString(),
            new Vector2(
                avPosition.X + ms_descriptionXOffset,
                avPosition.Y ),
             Color.White,
             0.0f,
             Vector2.Zero,
             DescriptionMenuItem.textScale,
             SpriteEffects.None,
             0.0f );
    }
    public int GetLayer()
    {
        // Reads the cached m_item, so it depends on GetItem(loader) having been called on this
        // same copy first.
        return ( ( Drawable )GetItem() ).Layer;
    }

    #endregion

    #region Implementing IDescriptible

    /// <summary>
    /// An Inventory context yields EquipEntry whatever itemContext is. A Storage context yields
    /// UpgradeEntry for an Inventory item and SellEntry for a Storage item. A Shop context yields
    /// RefillEntry for an Inventory item and LockedEntry for a Shop item. Any other pairing yields
    /// null.
    /// </summary>
    public DynamicMenu CreateMenu( Gardener gardener, MenuContext context,
        MenuContext itemContext )
    {
        switch ( context )
        {
            case MenuContext.Inventory:
                return EquipEntry;
            case MenuContext.Storage:
                switch ( itemContext )
                {
                    case MenuContext.Inventory:
                        return UpgradeEntry;
                    case MenuContext.Storage:
                        return SellEntry;
                    default:
                        return null;
                }
            case MenuContext.Shop:
                switch ( itemContext )
                {
                    case MenuContext.Inventory:
                        return RefillEntry;
                    case MenuContext.Shop:
                        return LockedEntry;
                    default:
                        return null;
                }
            default:
                return null;
        }
    }
    /// <summary>
    /// The stored id is what the handlers later pass to RemoveArmorByGlobalIndex to find this entry
    /// in its container.
    /// </summary>
    public void SetMode( int id )
    {
        m_menuId = id;
    }
    public int GetMode()
    {
        return m_menuId;
    }
    public Texture2D GetIcon()
    {
        return ServiceLocator.GetContentManager()
            .Load<Texture2D>( StringTable.Get( 2071808133 ) );
    }
    public Texture2D GetIconBackground()
    {
        return ServiceLocator.GetContentManager()
            .Load<Texture2D>( StringTable.Get( 2071808133 ) );
    }
    public string GetDescriptionText()
    {
        return GetItemKind().ToString();
    }
    public int GetSellValue()
    {
        int lowPrice = GameTuning.GetSellValue( m_data.FirstByte, StatKind.Minimum );
        int highPrice = GameTuning.GetSellValue( m_data.FirstByte, StatKind.Maximum );
        int quantity = m_data.SecondByte;
        // Interpolates linearly between the tuned minimum and maximum, treating quantity as a
        // percent. For example, min 20, max 120 and quantity 50 give 20 + 0.5 * 100 = 70. A
        // quantity above 100 goes past the maximum, and the int cast truncates the float result.
        return ( int )( lowPrice + quantity / 100f * ( highPrice - lowPrice ) );
    }
    public int GetPrice()
    {
        return 0;
    }

    #endregion

    #region Menu action handlers

    /// <summary>
    /// Moves the item from the level's left-spawner container into the hero's inventory. The
    /// storage entry is removed only after TryAddArmor accepts the item, so a refused add leaves
    /// storage unchanged and plays the other sound.
    /// </summary>
    private static void OnRetrieve( PlayerIndex? p, IDescriptible o, HeroBase hero )
    {
        ItemContainer inventory = ( ( Gardener )hero ).GetInventory();
        if ( inventory.TryAddArmor( ( ShopItem2 )o ) )
        {
            GardenLevel level = ( ( Gardener )hero ).GetCurrentScene();
            ItemContainer storage = level.GetLeftSpawner();
            storage.RemoveArmorByGlobalIndex( ( ( ShopItem2 )o ).GetMode() );
            MusicPlayer.Audio.PlaySoundEffect( 45 );
            return;
        }
        MusicPlayer.Audio.PlaySoundEffect( 68 );
    }

    /// <summary>
    /// Mirror of OnRetrieve: the item goes into the left-spawner container, and the inventory entry
    /// is removed only if that add succeeded.
    /// </summary>
    private static void OnStore( PlayerIndex? p, IDescriptible o, HeroBase hero )
    {
        GardenLevel level = ( ( Gardener )hero ).GetCurrentScene();
        ItemContainer storage = level.GetLeftSpawner();
        if ( storage.TryAddArmor( ( ShopItem2 )o ) )
        {
            ItemContainer inventory = ( ( Gardener )hero ).GetInventory();
            inventory.RemoveArmorByGlobalIndex( ( ( ShopItem2 )o ).GetMode() );
            MusicPlayer.Audio.PlaySoundEffect( 45 );
            return;
        }
        MusicPlayer.Audio.PlaySoundEffect( 68 );
    }

    /// <summary>
    /// Adds GetSellValue to the hero's coins, then removes the inventory entry at the stored index;
    /// no sound is played.
    /// </summary>
    private static void OnSell( PlayerIndex? p, IDescriptible o, HeroBase hero )
    {
        ShopItem2 item = ( ShopItem2 )o;
        Gardener gardener = ( Gardener )hero;
        gardener.SetCoins( gardener.GetCoins() + item.GetSellValue() );
        ItemContainer inventory = ( ( Gardener )hero ).GetInventory();
        inventory.RemoveArmorByGlobalIndex( item.GetMode() );
    }

    /// <summary>
    /// The bag entry is removed only after the tile inventory accepted the item.
    /// </summary>
    private static void OnEquip( PlayerIndex? p, IDescriptible o, HeroBase hero )
    {
        ShopItem2 item = ( ShopItem2 )o;
        ItemContainer inventory = ( ( Gardener )hero ).GetInventory();
        if ( ( ( Gardener )hero ).GetTileInventory().TryAddArmor( item ) )
        {
            inventory.RemoveArmorByGlobalIndex( item.GetMode() );
            // The sound ids here differ from OnStore and OnRetrieve: 68 on success and 65 when the
            // add is refused.
            MusicPlayer.Audio.PlaySoundEffect( 68 );
            return;
        }
        MusicPlayer.Audio.PlaySoundEffect( 65 );
    }

    #endregion

    #region Externalized functions

    public MineralType GetItemKind()
    {
        return ( MineralType )m_data.FirstByte;
    }

    public byte GetQuantity()
    {
        return m_data.SecondByte;
    }

    /// <summary>
    /// Returns the static array itself, so a caller that changes it changes the descriptions for
    /// every ShopItem2.
    /// </summary>
    public static string[] GetDescriptionLabels()
    {
        return ms_descriptions;
    }

    #endregion
}

#endregion

#region ClassAnimatedActor

public sealed class AnimatedActor : SimpleCollisionActor,
    IDescriptible, IDescriptibleBase
{
    /// <summary>
    /// Passes the first texture name as both name arguments and the gardener as the collider.
    /// TextureUpdater is then replaced by a linear updater over all six names, with 100 and the
    /// name count 6 as its last two arguments.
    /// </summary>
    public AnimatedActor( ContentManager cm,
            ClusterSet cSet, Gardener gardener )
        : base( cm, StringTable.Get( 2071823383 ), StringTable.Get( 2071823383 ),
            cSet, ( Collider )gardener )
    {
        string[] texNames = new string[]
        {
            StringTable.Get( 2071823383 ),
            StringTable.Get( 2071823392 ),
            StringTable.Get( 2071823485 ),
            StringTable.Get( 2071824278 ),
            StringTable.Get( 2071824291 ),
            StringTable.Get( 2071824380 ),
        };

        TextureUpdater = new
            LinearTextureUpdater( cm,
                texNames,
                100,
                ( uint )texNames.Length );
    }

    /// <summary>
    /// Looked up once, when the class is first used, and shared by every instance's description.
    /// </summary>
    private static string ms_caption = StringTable.Get( 2071824137 );
    private static string ms_description = StringTable.Get( 2071824181 );

    #region Implementing IDescriptibleBase

    public IObjectDescription GetGenericDescription()
    {
        return new ThemeAssets
        {
            TitleFont = GameplayScreen.ms_frontEndFont,
            BodyFont = GameplayScreen.ms_frontEndTitleFont,
            Background
                = GameplayScreen.ms_frontEndBackVerboseTexture,
            Frame = GameplayScreen.ms_buttonA,
            ButtonImage = GameplayScreen.ms_buttonB,
            Icon = GameplayScreen.ms_buttonX,
            Cursor = GameplayScreen.ms_buttonY,
            Title = ms_caption,
            Description = ms_description,
        };
    }
    public Texture2D GetThumbnail()
    {
        // Returns the updater's current texture, so the thumbnail follows the animation frame.
        return TextureUpdater.GetTexture();
    }
    public Texture2D GetThumbnailBackground()
    {
        return null;
    }
    public void DrawSpecificDetails( ref Vector2 avPosition,
        SpriteBatch spriteBatch, SpriteFont sFont )
    {
        // empty, no additional information required
    }
    public int GetLayer()
    {
        return Layer;
    }

    #endregion
}

#endregion

#region ClassBankEntryTrigger

public sealed class BankEntryTrigger : HeroContactTrigger
{
    /// <summary>
    /// One static entry shared by every BankEntryTrigger, with OpenBank as its action.
    /// </summary>
    private static DescriptionMenuItem ms_menu =
        new DescriptionMenuItem(
            ServiceLocator.GetDynamicMenuManager(),
            StringTable.Get( 2071824002 ),
            null,
            new MenuAction( OpenBank ),
            null );

    /// <summary>
    /// Hands the base the shared entry as the only item, the AnimatedActor type, the owner and the
    /// hero.
    /// </summary>
    public BankEntryTrigger( AnimatedActor owner, Gardener hero )
        : base( new IContactABRunItem[] { ms_menu }, typeof( AnimatedActor ), owner, hero )
    {
    }

    public static void OpenBank( PlayerIndex? p, IDescriptible scr, HeroBase hero )
    {
        Gardener gardener = ( Gardener )hero;
        // The explicit cast throws InvalidCastException unless the scene's CurrentBankManager is a
        // DungeonLevelManager.
        DungeonLevelManager bm =
            ( DungeonLevelManager )gardener.GetCurrentScene().CurrentBankManager;

        // Plays the sound before pushing a TreasureMapScreen built with p, the bank manager, the
        // gardener and true; p, which may be null, is also passed to AddScreen.
        MusicPlayer.Audio.PlaySoundEffect( 57 );

        // open up the treasure map screen
        ServiceLocator.GetDynamicMenuManager().ScreenManager.AddScreen(
            new TreasureMapScreen( p,
                bm,
                gardener,
                true ),
            p );
    }
}

#endregion
