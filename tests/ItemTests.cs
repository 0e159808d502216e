using System;
using System.Linq;
using System.Reflection;
using Base;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using PlatformBase;
using Xunit;

/// <summary>
/// The stats screen, the shop, the storage and the item menus, on the hero of a new game loaded
/// as GameplayScreen loads it, driven by key presses as the screens get them.
/// </summary>
public class ItemTests : IDisposable
{
    /// <summary>
    /// The screens and the pending help a test leaves are taken off, so the next test's gameplay
    /// is not covered.
    /// </summary>
    internal static void ClearScreens()
    {
        TestGame.Run(game =>
        {
            TreasureHunt.GameplayScreen.ms_displayGardenHelp = TreasureHunt.EHelpMode.Count;
            foreach (GameScreen screen in GameStateManagementGame.screenManager.GetScreens())
                GameStateManagementGame.screenManager.RemoveScreen(screen);
        });
    }

    public void Dispose()
    {
        ClearScreens();
    }

    internal static Gardener NewGame(MainGame game)
    {
        ScreenManager screens = GameStateManagementGame.screenManager;
        foreach (GameScreen screen in screens.GetScreens())
            screens.RemoveScreen(screen);
        // The look and name the preview screen hands on.
        Gardener.SaveSession = new ObjectData(new AppearanceGenerator(new int[9]), "1");
        TreasureHunt.GameplayScreen gameplay;
        Gardener hero = TestGame.StartGameplay(game, TestGame.NewSlot("ItemTest"), out gameplay);
        game.RunOneFrame();
        return hero;
    }

    /// <summary>
    /// The stats screen on the given side (a tutorial page may open over it).
    /// </summary>
    static StatsScreen OpenStats(MainGame game, Gardener hero, MenuContext side)
    {
        GameStateManagementGame.screenManager.AddScreen(new StatsScreen(PlayerIndex.One, hero, side), PlayerIndex.One);
        game.RunOneFrame();
        return GameStateManagementGame.screenManager.GetScreens().OfType<StatsScreen>().Last();
    }

    static void Select(StatsScreen stats, int index)
    {
        for (int i = 0; i < index; i++)
            stats.HandleInput(TestGame.Press(Keys.Down));
    }

    /// <summary>
    /// A shop item as the shop platform stocks them, at the given price.
    /// </summary>
    static AttackController ShopCard()
    {
        return GameUtilities.GenerateObject(2, 1, 30, 81, false);
    }

    [Fact]
    public void InTheGardenAToolFromTheInventoryIsAssignedToTheAttackSlotItsKeyNames()
    {
        TestGame.Run(game =>
        {
            Gardener hero = NewGame(game);
            // A new hero has the starting tools; stepping onto a garden tile turns him to the
            // garden, where tools are used.
            typeof(Gardener).GetMethod("TogglePlayMode", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(hero, null);
            Assert.Equal(PlayMode.Garden, hero.GetPlayMode());
            AttackController tool = MenuActions.CreateItem((AttackKind)16);
            Assert.True(hero.GetInventory().TryAddCardToReserve(tool));

            StatsScreen stats = OpenStats(game, hero, MenuContext.Inventory);
            // The tool is the last before the reset entry; the item menu follows the selection.
            Select(stats, hero.GetInventory().GetTotalCount() - 2);
            stats.HandleInput(TestGame.Press(KeyMappings.PrimaryKeys[5]));
            PromptScreen prompt = TestGame.Top<PromptScreen>();
            // Of two direction keys pressed together, only the first chooses.
            prompt.HandleInput(TestGame.Press(KeyMappings.PrimaryKeys[12], KeyMappings.PrimaryKeys[13]));

            Assert.Same(tool, hero.GetTool((AttackCategory)1));
            Assert.Equal((AttackCategory)1, tool.GetCategory());
        });
    }

    [Fact]
    public void TheShopSellsForCoinsAndRefusesWhenTheyAreShortOrTheBagIsFull()
    {
        TestGame.Run(game =>
        {
            Gardener hero = NewGame(game);
            ItemContainer shop = hero.GetCurrentScene().GetRightSpawner();
            ItemContainer inventory = hero.GetInventory();
            Assert.True(shop.TryAddCard(ShopCard()));
            int price = shop.GetItemAt(0).GetPrice();
            int owned = inventory.GetTotalCount();

            // Too few coins: nothing moves.
            hero.SetCoins(price - 1);
            StatsScreen stats = OpenStats(game, hero, MenuContext.Shop);
            stats.HandleInput(TestGame.Press(Keys.Left));
            stats.HandleInput(TestGame.Press(KeyMappings.PrimaryKeys[5]));
            Assert.Equal(price - 1, hero.GetCoins());
            Assert.Equal(1, shop.GetTotalCount());
            Assert.Equal(owned, inventory.GetTotalCount());

            // Enough coins but a full bag: nothing moves either.
            hero.SetCoins(price + 7);
            int capacity = inventory.GetCapacity();
            inventory.SetCapacity(inventory.GetUsedCount());
            stats.HandleInput(TestGame.Press(KeyMappings.PrimaryKeys[5]));
            Assert.Equal(price + 7, hero.GetCoins());
            Assert.Equal(1, shop.GetTotalCount());

            // Enough coins and room: the price is paid and the item changes hands.
            inventory.SetCapacity(capacity);
            stats.HandleInput(TestGame.Press(KeyMappings.PrimaryKeys[5]));
            Assert.Equal(7, hero.GetCoins());
            Assert.Equal(0, shop.GetTotalCount());
            Assert.Equal(owned + 1, inventory.GetTotalCount());
        });
    }

    [Fact]
    public void AnItemIsStoredAndTakenBackAndAfterTheTutorialSoldForItsSellValue()
    {
        TestGame.Run(game =>
        {
            Gardener hero = NewGame(game);
            ItemContainer inventory = hero.GetInventory();
            ItemContainer storage = hero.GetCurrentScene().GetLeftSpawner();
            Assert.True(inventory.TryAddCard(ShopCard()));
            int owned = inventory.GetTotalCount();
            int index = inventory.GetCounts()[(int)SlotType.Card] - 1;

            StatsScreen stats = OpenStats(game, hero, MenuContext.Storage);
            Select(stats, index);
            stats.HandleInput(TestGame.Press(KeyMappings.PrimaryKeys[5]));
            Assert.Equal(owned - 1, inventory.GetTotalCount());
            Assert.Equal(1, storage.GetTotalCount());

            stats.HandleInput(TestGame.Press(Keys.Left));
            stats.HandleInput(TestGame.Press(KeyMappings.PrimaryKeys[5]));
            Assert.Equal(owned, inventory.GetTotalCount());
            Assert.Equal(0, storage.GetTotalCount());
            stats.ExitScreen();

            // The shop buys from the inventory once the tutorial is through.
            while ((int)hero.GetHelpMode() < 9)
                hero.AdvanceHelpMode();
            int sellValue = inventory.GetItemAt(index).GetSellValue();
            hero.SetCoins(3);
            stats = OpenStats(game, hero, MenuContext.Shop);
            Select(stats, index);
            stats.HandleInput(TestGame.Press(KeyMappings.PrimaryKeys[5]));
            Assert.Equal(3 + sellValue, hero.GetCoins());
            Assert.Equal(owned - 1, inventory.GetTotalCount());
        });
    }

    [Fact]
    public void AnItemThatTheFullTileInventoryRefusesStaysInTheInventory()
    {
        TestGame.Run(game =>
        {
            Gardener hero = NewGame(game);
            ItemContainer inventory = hero.GetInventory();
            int first = inventory.GetCounts()[(int)SlotType.Card];
            Assert.True(inventory.TryAddCard(ShopCard()));
            Assert.True(inventory.TryAddWeapon(new ShopItem3(ShopItem3.CreateAppearance(1))));
            Assert.True(inventory.TryAddCharmOfKind(GemType.Onyx, 1));
            Assert.True(inventory.TryAddArmorOfKind(MineralType.Iron, 1));
            int owned = inventory.GetTotalCount();
            hero.GetTileInventory().SetCapacity(hero.GetTileInventory().GetUsedCount());

            // The card is stored, the weapon, the charm and the armor placed, each with the second
            // key; the tile inventory refuses them all.
            StatsScreen stats = OpenStats(game, hero, MenuContext.Inventory);
            Select(stats, first);
            for (int i = 0; i < 4; i++)
            {
                stats.HandleInput(TestGame.Press(KeyMappings.PrimaryKeys[8]));
                Assert.Equal(owned, inventory.GetTotalCount());
                stats.HandleInput(TestGame.Press(Keys.Down));
            }
        });
    }

    [Fact]
    public void TheResetEntryAsksAndOnlyAnAcceptedConfirmationEmptiesTheEnergy()
    {
        TestGame.Run(game =>
        {
            Gardener hero = NewGame(game);
            double energy = hero.GetEnergy();
            Assert.True(energy > 0);
            StatsScreen stats = OpenStats(game, hero, MenuContext.Inventory);
            // The reset entry is the last item of a new game's inventory.
            Select(stats, hero.GetInventory().GetTotalCount() - 1);
            stats.HandleInput(TestGame.Press(KeyMappings.PrimaryKeys[5]));
            MessageMenuScreen confirm = TestGame.Top<MessageMenuScreen>();
            confirm.HandleInput(TestGame.Press(Keys.Escape));
            Assert.Equal(energy, hero.GetEnergy());

            stats.HandleInput(TestGame.Press(KeyMappings.PrimaryKeys[5]));
            TestGame.Top<MessageMenuScreen>().HandleInput(TestGame.Press(Keys.Enter));
            Assert.Equal(0d, hero.GetEnergy());
        });
    }
}
