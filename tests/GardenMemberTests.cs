/*
 * Makes a new game, stands the hero in zone 2 and takes member icons from the first level bank's
 * pool. It then touches each icon for one frame and presses keys as the menus get them. Slot 5's
 * key opens the intro screen. Slot 8's key takes the reward: this sets the icon's garden cell to
 * sheet row 54, hides the first icon, and gives a new sword or, for a later member, a reserve
 * card. Screens left open are removed after each test.
 */
using System.Linq;
using Base;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using PlatformBase;
using Xunit;

/// <summary>
/// A garden member icon, as the level's pools make it, touched by a new game's hero.
/// </summary>
public class GardenMemberTests : System.IDisposable
{
    public void Dispose()
    {
        ItemTests.ClearScreens();
    }

    /// <summary>
    /// The contact must fall between EnterFrame and EndFrame for the icon's menu to be offered when
    /// the keys are pressed.
    /// </summary>
    static void Touch(DynamicMenuManager menus, GameConfig icon, Gardener hero)
    {
        menus.EnterFrame();
        icon.CurrentContactTrigger.OnContact(hero);
        menus.EndFrame(new GameTime());
    }

    [Fact]
    public void AMemberIconOffersTheIntroScreenAndItsRewardWhichMarksItsCellAndGivesTheItem()
    {
        TestGame.Run(game =>
        {
            Gardener hero = ItemTests.NewGame(game);
            // The member icons stand in the dungeon's zones.
            TestGame.StandInZone(game, hero, 2);
            GamePoolLoader pool = ((LevelContentBank)hero.GetCurrentScene().CurrentBankManager.BankList[0]).GetPool();
            DynamicMenuManager menus = ServiceLocator.GetDynamicMenuManager();

            // The first member gives a new set of the starting tools.
            AttackController kit = hero.GetTool(AttackCategory.Sword);
            GameConfig first = (GameConfig)pool.GetLockObject(76);
            first.SetGardenPosition(new Point(3, 4));
            GardenLevel.SetFirstUnsetIndex(2);
            Touch(menus, first, hero);
            menus.HandleInput(PlayerIndex.One, TestGame.Press(KeyMappings.PrimaryKeys[5]));
            Assert.Equal("IntroScreen", GameStateManagementGame.screenManager.GetScreens().Last().GetType().Name);
            menus.HandleInput(PlayerIndex.One, TestGame.Press(KeyMappings.PrimaryKeys[8]));
            Assert.Equal(54, GameDataStorage.BinaryState.tiles[3][4].GetSheetRow());
            Assert.False(first.Visible);
            Assert.NotNull(hero.GetTool(AttackCategory.Sword));
            Assert.NotSame(kit, hero.GetTool(AttackCategory.Sword));

            // A later member gives its own item.
            GameConfig later = (GameConfig)pool.GetLockObject(80);
            later.SetGardenPosition(new Point(5, 6));
            GardenLevel.SetFirstUnsetIndex(4);
            int reserve = hero.GetInventory().GetCounts()[(int)SlotType.ReserveCard];
            Touch(menus, later, hero);
            menus.HandleInput(PlayerIndex.One, TestGame.Press(KeyMappings.PrimaryKeys[8]));
            Assert.Equal(54, GameDataStorage.BinaryState.tiles[5][6].GetSheetRow());
            Assert.Equal(reserve + 1, hero.GetInventory().GetCounts()[(int)SlotType.ReserveCard]);
            // With the first unset index at 4, the card's kind is 14 plus BlocksOrder[4], and it
            // is appended at the old reserve count.
            Assert.Equal((AttackKind)(14 + GameConfig.BlocksOrder[4]), hero.GetInventory().GetReserveCards()[reserve].GetKind());
            // The reward also leaves a garden help pending, which Dispose clears.
            Assert.NotEqual(TreasureHunt.EHelpMode.Count, TreasureHunt.GameplayScreen.ms_displayGardenHelp);
        });
    }
}
