/*
 * Defines five sealed collectible items that share PlatformItem's spawning and contact setup and
 * differ in texture names, draw offset and what a pickup does. Each has a constructor that loads
 * textures by name and one that takes ready textures, and both finish in _init, which sets Offset.
 * On contact each item casts its template to the type it needs and changes the player: two add an
 * attack card and check for a weapon upgrade, one adds a card to reserve, one adds a charm and may
 * switch the garden help mode, and one adds coins. CanCollect gates pickup on a drop check, on bag
 * space, or not at all.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

public sealed class MineralPickup : PlatformItem
{
    /// <summary>
    /// These static names are shared, so every pickup built by name loads the same textures.
    /// </summary>
    public static string PrimaryTextureName = StringTable.dsy(2071801007);
    public static string SecondaryTextureName = StringTable.dsy(2071801085);

    /// <summary>
    /// Copied into Offset by _init, so a change here affects only pickups created afterward.
    /// </summary>
    public static Point DrawOffset = new Point(-1, -14);

    public MineralPickup(ContentManager content, SpawnManager spawner, Gardener gardener) :
        base(content, PrimaryTextureName, SecondaryTextureName, spawner, gardener)
    {
        _init();
    }

    public MineralPickup(ContentManager content,
        Texture2D spriteTexture,
        Texture2D alphaTexture,
        Color[] textureData,
        SpawnManager spawner, Gardener gardener) : base(content, spriteTexture, alphaTexture, textureData, spawner,
        gardener)
    {
        _init();
    }

    private void _init()
    {
        Offset = DrawOffset;
    }

    public override void OnPlayerContact(Gardener player)
    {
        // The template must implement IPlayerStats, or the cast throws.
        player.GetInventory().TryAddCard(new AttackController((IPlayerStats)GetItemTemplate()));
        // The upgrade check runs whether or not the card was added.
        HelpPagesScreen.CheckWeaponUpgrade(player, (IPlayerStats)GetItemTemplate());
    }

    public override bool CanCollect(Gardener player)
    {
        return GameUtilities.CheckDropHelp(player, (IPlayerStats)GetItemTemplate());
    }
}

public sealed class HazardTrigger : PlatformItem
{
    public static string TextureName = StringTable.dsy(2071800854);

    public static Point DrawOffset = new Point(0, 0);

    public HazardTrigger(ContentManager content, SpawnManager spawner, Gardener gardener) :
        base(content, TextureName, TextureName, spawner, gardener)
    {
        _init();
    }

    public HazardTrigger(ContentManager content,
      Texture2D spriteTexture,
      Texture2D alphaTexture,
      Color[] textureData,
      SpawnManager spawner, Gardener gardener) : base(content, spriteTexture, alphaTexture, textureData, spawner,
      gardener)
    {
        _init();
    }

    void _init()
    {
        Offset = DrawOffset;
    }

    public override void OnPlayerContact(Gardener player)
    {
        // The template must be a BuildItem that converts to IPlayerStats, or one of the two casts
        // throws.
        player.GetInventory().TryAddCardToReserve(new AttackController((IPlayerStats)(BuildItem)GetItemTemplate()));
    }

    public override bool CanCollect(Gardener player)
    {
        // Pickup is refused only when the bag is full.
        return !player.CheckBagFull();
    }
}

public sealed class SellZone : PlatformItem
{
    public static Point DrawOffset = new Point(0, 6);
    public static string TextureName = StringTable.dsy(2071801754);

    public SellZone(ContentManager content, SpawnManager spawner, Gardener gardener) :
        base(content, TextureName, TextureName, spawner, gardener)
    {
        _init();
    }

    /// <summary>
    /// The single texture serves as both sprite and alpha, as in the name-based constructor, which
    /// passes TextureName twice.
    /// </summary>
    public SellZone(ContentManager content, Texture2D spriteTexture,
         Color[] textureData,
         SpawnManager spawner, Gardener gardener) :
        base(content, spriteTexture, spriteTexture, textureData, spawner, gardener)
    {
        _init();
    }

    private void _init()
    {
        Offset = DrawOffset;
    }

    public override void OnPlayerContact(Gardener player)
    {
        player.GetInventory().TryAddCharm((ShopItem)GetItemTemplate());
        // A pending quarter-energy warning switches the garden help to selling minerals and then
        // clears the flag, so one warning triggers this once.
        if (player.IsQuarterEnergyWarned())
        {
            TreasureHunt.GameplayScreen.ms_displayGardenHelp = TreasureHunt.EHelpMode.SellMinerals;
            player.SetQuarterEnergyWarned(false);
        }
    }

    public override bool CanCollect(Gardener player)
    {
        return !player.CheckBagFull();
    }
}

public sealed class ResourceBonus : PlatformItem
{
    /// <summary>
    /// Set to the gardener passed at construction; nothing in this class reads it.
    /// </summary>
    public Gardener Level;

    public static Point DrawOffset = new Point(0, 0);
    public static string PrimaryTextureName = StringTable.dsy(2071800868);
    public static string SecondaryTextureName = StringTable.dsy(2071800903);

    public ResourceBonus(ContentManager content, SpawnManager spawner, Gardener gardener) :
        base(content, PrimaryTextureName, SecondaryTextureName, spawner, gardener)
    {
        _init(gardener);
    }

    public ResourceBonus(ContentManager content,
                 Texture2D spriteTexture,
                 Texture2D alphaTexture,
                 Color[] textureData,
                 SpawnManager spawner, Gardener gardener)
                    : base(content, spriteTexture, alphaTexture, textureData, spawner,
                 gardener)
    {
        _init(gardener);
    }

    void _init(Gardener gardener)
    {
        Level = gardener;
        Offset = DrawOffset;
    }

    public override void OnPlayerContact(Gardener player)
    {
        // Coins rise by the template's SlotIndex; for example, 40 coins with a SlotIndex of 5
        // become 45. The template must be a LockSlot.
        player.SetCoins(player.GetCoins() + ((LockSlot)GetItemTemplate()).SlotIndex());
    }

    public override bool CanCollect(Gardener player)
    {
        // Coins are always collectible, with no bag check.
        return true;
    }
}

/// <summary>
/// Pickup behaves the same as MineralPickup; only the textures and the draw offset differ.
/// </summary>
public sealed class ArtifactPickup : PlatformItem
{
    public static string PrimaryTextureName = StringTable.dsy(2071801771);
    public static string SecondaryTextureName = StringTable.dsy(2071801850);

    public static Point DrawOffset = new Point(-19, -19);

    public ArtifactPickup(ContentManager content, SpawnManager spawner, Gardener gardener) :
        base(content, PrimaryTextureName, SecondaryTextureName, spawner, gardener)
    {
        _init();
    }

    public ArtifactPickup(ContentManager content,
             Texture2D spriteTexture,
             Texture2D alphaTexture,
             Color[] textureData,
             SpawnManager spawner, Gardener gardener) : base(content, spriteTexture, alphaTexture, textureData, spawner,
             gardener)
    {
        _init();
    }

    private void _init()
    {
        Offset = DrawOffset;
    }

    public override void OnPlayerContact(Gardener player)
    {
        player.GetInventory().TryAddCard(new AttackController((IPlayerStats)GetItemTemplate()));
        HelpPagesScreen.CheckWeaponUpgrade(player, (IPlayerStats)GetItemTemplate());
    }

    public override bool CanCollect(Gardener player)
    {
        // Collection depends only on GameUtilities.CheckDropHelp for this player and template.
        return GameUtilities.CheckDropHelp(player, (IPlayerStats)GetItemTemplate());
    }
}
