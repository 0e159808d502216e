/*
 * A pickup whose sprites are named through the string table and which is offset by (-12, -18). On
 * contact it adds an AttackController card built from the item template and runs the weapon
 * upgrade check. GameUtilities.CheckDropHelp decides whether contact is allowed.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using PlatformBase;
using Base;

public sealed class HazardTrigger2 : PlatformItem
{
    /// <summary>
    /// Resolved once, when the type's static fields are initialized.
    /// </summary>
    public static string FirstAssetName = StringTable.GetString(2071801475);
    public static string SecondAssetName = StringTable.GetString(2071801553);

    public static Point TriggerOffset = new Point(-12, -18);

    /// <summary>
    /// Takes loaded textures and pending pixel data. Both constructors apply the same offset.
    /// </summary>
    public HazardTrigger2(ContentManager content, Texture2D texture0, Texture2D texture1, Color[] pendingPixels, SpawnManager spawnManager, Gardener gardener)
        : base(content, texture0, texture1, pendingPixels, spawnManager, gardener)
    {
        ApplyOffset();
    }

    public HazardTrigger2(ContentManager content, SpawnManager spawnManager, Gardener gardener)
        : base(content, FirstAssetName, SecondAssetName, spawnManager, gardener)
    {
        ApplyOffset();
    }

    void ApplyOffset()
    {
        Offset = TriggerOffset;
    }

    public override void OnPlayerContact(Gardener gardener)
    {
        // Both calls cast the template to IPlayerStats, so a template of any other type throws.
        gardener.GetInventory().TryAddCard(new AttackController((IPlayerStats)GetItemTemplate()));
        HelpPagesScreen.CheckWeaponUpgrade(gardener, (IPlayerStats)GetItemTemplate());
    }

    public override bool CanPlayerContact(Gardener gardener)
    {
        return GameUtilities.CheckDropHelp(gardener, (IPlayerStats)GetItemTemplate());
    }
}
