/*
 * A pickup drawn with two tree sprites and offset by (-20, -20). Touching it adds an
 * AttackController card built from the item template and runs the weapon upgrade check with the
 * same template. Pickup is allowed only when GameUtilities.CheckDropHelp approves it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using PlatformBase;
using Base;

public sealed class GardenTrigger : PlatformItem
{
    public static string FirstAssetName = @"Entities\L_tree_mpA";
    public static string SecondAssetName = @"Entities\L_tree_mpB";

    public static Point TriggerOffset = new Point(-20, -20);

    public GardenTrigger(ContentManager content, SpawnManager spawnManager, Gardener gardener)
        : base(content, FirstAssetName, SecondAssetName, spawnManager, gardener)
    {
        ApplyOffset();
    }

    /// <summary>
    /// Takes already loaded textures and pending pixel data instead of asset names. Both
    /// constructors set the same offset.
    /// </summary>
    public GardenTrigger(ContentManager content, Texture2D texture0, Texture2D texture1, Color[] pendingPixels, SpawnManager spawnManager, Gardener gardener)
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
        // The template must implement IPlayerStats or the cast throws.
        gardener.GetInventory().TryAddCard(new AttackController((IPlayerStats)GetItemTemplate()));
        HelpPagesScreen.CheckWeaponUpgrade(gardener, (IPlayerStats)GetItemTemplate());
    }

    public override bool CanPlayerContact(Gardener gardener)
    {
        return GameUtilities.CheckDropHelp(gardener, (IPlayerStats)GetItemTemplate());
    }
}
