/*
 * A pickup drawn with two bark sprites and offset by (0, -10). Touching it adds its template to
 * the inventory as a weapon. It cannot be picked up while the gardener's bag is full.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Base;
using PlatformBase;

public sealed class ItemTrigger : PlatformItem
{
    public static string FirstAssetName = @"Entities\bark_FG";
    public static string SecondAssetName = @"Entities\bark_FG_d";

    public static Point TriggerOffset = new Point(0, -10);

    public ItemTrigger(ContentManager content, SpawnManager spawnManager, Gardener gardener)
        : base(content, FirstAssetName, SecondAssetName, spawnManager, gardener)
    {
        ApplyOffset();
    }

    /// <summary>
    /// Takes loaded textures and pending pixel data. Both constructors apply the same offset.
    /// </summary>
    public ItemTrigger(ContentManager content, Texture2D texture0, Texture2D texture1, Color[] pendingPixels, SpawnManager spawnManager, Gardener gardener)
        : base(content, texture0, texture1, pendingPixels, spawnManager, gardener)
    {
        ApplyOffset();
    }

    void ApplyOffset()
    {
        Offset = TriggerOffset;
    }

    public override void OnPlayerContact(Gardener gardener)
    {
        // The template must be a ShopItem3 or the cast throws.
        gardener.GetInventory().TryAddWeapon((ShopItem3)GetItemTemplate());
    }

    public override bool CanPlayerContact(Gardener gardener)
    {
        return !gardener.CheckBagFull();
    }
}
