/*
 * A pickup that uses one sprite for both frames and is offset by (0, 6). Touching it adds its
 * template to the inventory as armor. If the gardener had received the quarter-energy warning, the
 * garden help mode is set to SellMinerals and the warning is cleared, so the help is triggered
 * once per warning. Pickup is refused while the bag is full.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using PlatformBase;
using Base;
using TreasureHunt;

public sealed class MineralSellerTrigger : PlatformItem
{
    public static Point SpriteOffset = new Point(0, 6);
    public static string AssetName = StringTable.GetString(2071801608);

    public MineralSellerTrigger(ContentManager content, Texture2D texture, Color[] pendingPixels, SpawnManager spawnManager, Gardener gardener)
        : base(content, texture, texture, pendingPixels, spawnManager, gardener)
    {
        ApplyOffset();
    }

    public MineralSellerTrigger(ContentManager content, SpawnManager spawnManager, Gardener gardener)
        : base(content, AssetName, AssetName, spawnManager, gardener)
    {
        ApplyOffset();
    }

    void ApplyOffset()
    {
        Offset = SpriteOffset;
    }

    public override void OnPlayerContact(Gardener gardener)
    {
        // The template must be a ShopItem2 or the cast throws.
        gardener.GetInventory().TryAddArmor((ShopItem2)GetItemTemplate());
        if (gardener.IsQuarterEnergyWarned())
        {
            GameplayScreen.ms_displayGardenHelp = EHelpMode.SellMinerals;
            gardener.SetQuarterEnergyWarned(false);
        }
    }

    public override bool CanPlayerContact(Gardener gardener)
    {
        return !gardener.CheckBagFull();
    }
}
