/*
 * Handles the Grab choice shown when the hero touches a TreasureChestActor. A chest with verbose
 * art opens the bank. Any other chest attaches the hero to the chest's owner chest and moves that
 * chain to the chest. Both static menu items call OnGrab.
 */
using PlatformBase;
using Base;
using Microsoft.Xna.Framework;

public sealed partial class ExamineContactTrigger : HeroContactTrigger
{
    private static DescriptionMenuItem grabMenuItem = new DescriptionMenuItem(ServiceLocator.GetDynamicMenuManager(), (string) "Grab", (string) null, new MenuAction(OnGrab), (MenuAction) null);
    private static DescriptionMenuItem grabContextMenuItem = new DescriptionMenuItem(ServiceLocator.GetDynamicMenuManager(), (string) "Grab", (string) null, new MenuAction(OnGrab), (MenuAction) null, false);

    private static void OnGrab(System.Nullable<Microsoft.Xna.Framework.PlayerIndex> playerIndex, Base.IDescriptible target, PlatformBase.HeroBase hero) 
    {
        // The cast throws if the target is not a TreasureChestActor. The hero must be a Gardener,
        // or the `as` cast gives null and AttachTo fails.
        TreasureChestActor chest = (TreasureChestActor) target;

        if(chest.UseVerboseArt() == true)
        {
            // Verbose-art chests open the bank and return at once, so no attach or move happens
            // for them.
            BankEntryTrigger.OpenBank(playerIndex, null, hero);
            return;
        }
        else
        {
            bool tempCache = false;
            bool tempCache2 = false;
            (hero as Gardener).AttachTo(chest.OwnerChest(), tempCache, tempCache2);

            // The chest's integer world position becomes the LocalPosition of the owner chest's
            // own owner. For example, point (40, 96) gives vector (40.0, 96.0). Both OwnerChest
            // links must be set for this to work.
            Point chestWorldPosition = chest.WorldPosition;

            Vector2 destinationVector;
            destinationVector.X = (float) chestWorldPosition.X;
            destinationVector.Y = (float) chestWorldPosition.Y;

            ((PlatformBase.Movable) chest.OwnerChest().OwnerChest()).LocalPosition = destinationVector;
        }
    }
}
