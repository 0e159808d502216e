/*
 * Builds the context menus for items and runs their actions. The menu items are built once with
 * their callbacks. GetMenu picks one from the screen context, the sub-context, the item's category
 * and the gardener's play mode. The callbacks move an item between the gardener's inventory and
 * the current level's left container, buy from the right container for coins, or open a prompt
 * screen. Each move adds to the destination first and removes from the source only if that add
 * succeeded, then plays sound 45 or 61 on success and 68 on failure.
 */
using System;
using Base;
using PlatformBase;
using Microsoft.Xna.Framework;

public static class MenuActions
{
    /// <summary>
    /// These items are created on first use of the class and share the menu manager fetched at that
    /// moment. GetMenu hands the same instances to every item, so any state they hold is shared.
    /// </summary>
    public static DescriptionMenuItem RestItem = new DescriptionMenuItem(ServiceLocator.GetDynamicMenuManager(), StringTable.dsy(2071790379), null, new MenuAction(OpenDetailScreen), null);
    public static DescriptionMenuItem TrainItem = new DescriptionMenuItem(ServiceLocator.GetDynamicMenuManager(), StringTable.dsy(2071790375), null, new MenuAction(MoveToStorage), null);
    public static DescriptionMenuItem ShopItem = new DescriptionMenuItem(ServiceLocator.GetDynamicMenuManager(), StringTable.dsy(2071790419), null, new MenuAction(TakeFromStorage), null);
    public static DescriptionMenuItem BuyItem = new DescriptionMenuItem(ServiceLocator.GetDynamicMenuManager(), StringTable.dsy(2071792744), null, new MenuAction(Purchase), null);
    /// <summary>
    /// InfoItem and DisabledItem have no text and no action, so choosing them runs nothing from
    /// this class.
    /// </summary>
    public static DescriptionMenuItem InfoItem = new DescriptionMenuItem(ServiceLocator.GetDynamicMenuManager(), null, null, null, null);
    public static DescriptionMenuItem DisabledItem = new DescriptionMenuItem(ServiceLocator.GetDynamicMenuManager(), null, null, null, null);

    public static AttackController CreateRandomItem(int tableIndex)
    {
        Random random = GameTuning.RandomSource;
        // Random.Next excludes its upper bound, so the roll is 0 to 99.
        int roll = random.Next(0, 100);
        byte index = DungeonLevelManager.PickWeightedIndex(DungeonLevelManager.GetWeightTable()[tableIndex], GameTuning.ItemFlag.AttackRangeStart, GameTuning.ItemFlag.AttackRangeEnd, roll, (byte)100);
        // A picked index of 100 is folded to 0, and the result is offset by 4 into AttackKind. For
        // example, index 2 yields (AttackKind)6 and index 100 yields (AttackKind)4.
        index = index == 100 ? (byte)0 : index;
        return CreateItem((AttackKind)(index + 4));
    }

    public static AttackController CreateItem(AttackKind kind)
    {
        // The new item always takes its seed and tier from the current GameTuning values, not from
        // the caller.
        BuildItem item = new BuildItem(kind, GameTuning.TierSeed, GameTuning.Tier);
        return new AttackController(item);
    }

    public static DynamicMenu GetMenu(MenuContext context, MenuContext subContext, Gardener gardener, Category category)
    {
        PlayMode playMode = gardener.GetPlayMode();
        switch (context)
        {
            case MenuContext.Inventory:
                // In the inventory screen, only category-0 items get the detail action, and only
                // when the play mode is nonzero. Everything else gets the inert item.
                if (category != 0 || playMode == 0)
                    return DisabledItem;
                return RestItem;
            case MenuContext.Storage:
                // In storage, an inventory item of category 0 gets TrainItem, whose action is
                // MoveToStorage. An item already in storage gets ShopItem, whose action is
                // TakeFromStorage.
                switch (subContext)
                {
                    case MenuContext.Inventory:
                        if (category != 0)
                            return DisabledItem;
                        return TrainItem;
                    case MenuContext.Storage:
                        return ShopItem;
                    default:
                        return null;
                }
            case MenuContext.Shop:
                // In the shop, inventory items of category 0 get InfoItem and shop items get
                // BuyItem. Any other sub-context yields null, which callers must handle.
                switch (subContext)
                {
                    case MenuContext.Inventory:
                        if (category != 0)
                            return DisabledItem;
                        return InfoItem;
                    case MenuContext.Shop:
                        return BuyItem;
                    default:
                        return null;
                }
            case MenuContext.Other:
                return GameUtilities.PlaceholderMenu;
            default:
                return null;
        }
    }

    public static void OpenDetailScreen(PlayerIndex? playerIndex, IDescriptible descriptible, HeroBase hero)
    {
        // Both casts throw InvalidCastException if the hero is not a Gardener or the item does not
        // implement IPlayerStats.
        Gardener gardener = (Gardener)hero;
        IPlayerStats stats = (IPlayerStats)descriptible;
        ServiceLocator.GetDynamicMenuManager().ScreenManager.AddScreen(new PromptScreen(gardener, stats, StringTable.dsy(2071792861)), playerIndex);
    }

    public static void AddItemToInventory(PlayerIndex? playerIndex, IDescriptible descriptible, HeroBase hero, AttackCategory category)
    {
        Gardener gardener = (Gardener)hero;
        // The reserve card is looked up by the item's GetMode index, so that index must be valid
        // in the gardener's inventory.
        AttackController controller = gardener.GetInventory().GetReserveCard(((BuildItem)descriptible).GetMode());
        controller.SetCategory(category);
        gardener.EquipTool(controller);
        MusicPlayer.Audio.PlaySoundEffect(45);
    }

    private static void TakeFromStorage(PlayerIndex? playerIndex, IDescriptible descriptible, HeroBase hero)
    {
        ItemContainer inventory = ((Gardener)hero).GetInventory();
        // Adding first means a full inventory leaves the item in storage and only plays the
        // failure sound.
        if (inventory.TryAddCardToReserve(new AttackController((IPlayerStats)descriptible)))
        {
            GardenLevel level = ((Gardener)hero).GetCurrentScene();
            ItemContainer storage = level.GetLeftSpawner();
            // The storage copy is removed by the index its GetMode returns, which must still point
            // at this item.
            storage.RemoveReserveCardByGlobalIndex(((IMenuProvider)descriptible).GetMode());
            MusicPlayer.Audio.PlaySoundEffect(45);
            return;
        }
        MusicPlayer.Audio.PlaySoundEffect(68);
    }

    private static void Purchase(PlayerIndex? playerIndex, IDescriptible descriptible, HeroBase hero)
    {
        BuildItem item = (BuildItem)descriptible;
        float price = item.GetPrice();
        Gardener gardener = (Gardener)hero;
        ItemContainer inventory = ((Gardener)hero).GetInventory();
        // An int coin count is compared with the float price, and the purchase also requires that
        // the bag is not full.
        if (gardener.GetCoins() >= price && !gardener.CheckBagFull())
        {
            // The price is truncated when charged. For example, 20 coins and a price of 12.9 pass
            // the check and leave 8 coins.
            gardener.SetCoins(gardener.GetCoins() - (int)price);
            // The shop copy is removed from the level's right container before the new controller
            // is added to the inventory.
            gardener.GetCurrentScene().GetRightSpawner().RemoveReserveCardByGlobalIndex(item.GetMode());
            inventory.TryAddCardToReserve(new AttackController(item));
            inventory.RaiseCleared();
            MusicPlayer.Audio.PlaySoundEffect(61);
            return;
        }
        MusicPlayer.Audio.PlaySoundEffect(68);
    }

    private static void MoveToStorage(PlayerIndex? playerIndex, IDescriptible descriptible, HeroBase hero)
    {
        GardenLevel level = ((Gardener)hero).GetCurrentScene();
        ItemContainer storage = level.GetLeftSpawner();
        // Mirror of TakeFromStorage: the item goes to the level's left container first, and leaves
        // the inventory only if that add succeeds.
        if (storage.TryAddCardToReserve(new AttackController((IPlayerStats)descriptible)))
        {
            ItemContainer inventory = ((Gardener)hero).GetInventory();
            inventory.RemoveReserveCardByGlobalIndex(((IMenuProvider)descriptible).GetMode());
            MusicPlayer.Audio.PlaySoundEffect(45);
            return;
        }
        MusicPlayer.Audio.PlaySoundEffect(68);
    }
}
