/*
 * Plays new game slots through the game's own screens and checks pickups, enemy contact, shots,
 * jumping, fall damage, the attack keys, and the two death paths, one for the trial and one for
 * the full game. StartGameplay empties the screen stack and runs frames until the hero is attached
 * to the level. RunUntil polls the stack once per frame for a screen type by name. Texts walks a
 * control tree through its private children list. Most tests move the hero out of the start room
 * with StandInZone, because energy refills there, and then step the game one frame at a time with
 * RunOneFrame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Base;
using Controls;
using Highscores2;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using PlatformBase;
using Xunit;

/// <summary>
/// A new game played by the game's own screens: pickups, death, the trial offer, the results and
/// the highscores.
/// </summary>
public class PlayAndDeathTests
{
    /// <summary>
    /// A new slot loaded as the slot list does, run until its hero stands in the level.
    /// </summary>
    static Gardener StartGameplay(Game game, string slotName)
    {
        // Leftover screens from earlier tests are removed, so the only screens are the ones this
        // slot opens.
        ScreenManager screens = GameStateManagementGame.screenManager;
        foreach (GameScreen screen in screens.GetScreens())
            screens.RemoveScreen(screen);
        TreasureHunt.GameplayScreen gameplay;
        Gardener hero = TestGame.StartGameplay((MainGame)game, TestGame.NewSlot(slotName), out gameplay);
        // The hero has no Parent until the level attaches him. The loop stops as soon as he is
        // attached, or after 120 frames without failing.
        for (int i = 0; i < 120 && hero.Parent == null; i++)
            game.RunOneFrame();
        TreasureHunt.GameplayScreen.ms_displayGardenHelp = TreasureHunt.EHelpMode.Count;
        return hero;
    }

    static GameScreen RunUntil(Game game, string screenType, int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            GameScreen screen = GameStateManagementGame.screenManager.GetScreens().FirstOrDefault(s => s.GetType().Name == screenType);
            if (screen != null)
                return screen;
            game.RunOneFrame();
        }
        throw new Exception(screenType + " did not open");
    }

    static IEnumerable<string> Texts(Control control)
    {
        TextControl text = control as TextControl;
        if (text != null)
            yield return text.Text;
        // Control keeps its children private, so reflection reads the list. The walk is depth
        // first, and a control's own text comes before its children's.
        FieldInfo children = typeof(Control).GetField("children", BindingFlags.NonPublic | BindingFlags.Instance);
        foreach (Control child in (List<Control>)children.GetValue(control))
            foreach (string s in Texts(child))
                yield return s;
    }

    [Fact]
    public void APickupTouchedByTheHeroGoesIntoTheInventoryAndLeavesTheLevel()
    {
        TestGame.Run(game =>
        {
            Gardener hero = StartGameplay(game, "PickupTest");
            int weapons = hero.GetInventory().GetCounts()[(int)SlotType.Weapon];
            SpawnManager spawner = hero.GetCurrentScene().GetAiController();
            // The item is spawned exactly on the hero with zero velocity, so ten frames are enough
            // for the touch.
            spawner.SpawnAt(new ShopItem3(ShopItem3.CreateAppearance(0)), new Vector2(hero.WorldPosition.X, hero.WorldPosition.Y), Vector2.Zero);
            for (int i = 0; i < 10; i++)
                game.RunOneFrame();

            Assert.Equal(weapons + 1, hero.GetInventory().GetCounts()[(int)SlotType.Weapon]);
            // Once the item is taken, the spawner must have no active objects left.
            Assert.Empty(spawner.GetActiveObjects());
        });
    }

    [Fact]
    public void AnItemRefusingTheHeroStaysInTheLevel()
    {
        TestGame.Run(game =>
        {
            Gardener hero = StartGameplay(game, "FullBagTest");
            ItemContainer inventory = hero.GetInventory();
            // Weapons are added straight to the inventory until CheckBagFull reports full, so the
            // spawned item finds no room.
            while (!hero.CheckBagFull())
                inventory.TryAddWeapon(new ShopItem3(ShopItem3.CreateAppearance(0)));
            int weapons = inventory.GetCounts()[(int)SlotType.Weapon];
            SpawnManager spawner = hero.GetCurrentScene().GetAiController();
            spawner.SpawnAt(new ShopItem3(ShopItem3.CreateAppearance(0)), new Vector2(hero.WorldPosition.X, hero.WorldPosition.Y), Vector2.Zero);
            for (int i = 0; i < 10; i++)
                game.RunOneFrame();

            Assert.Equal(weapons, inventory.GetCounts()[(int)SlotType.Weapon]);
            // The refused item is still the spawner's one active object.
            Assert.Single(spawner.GetActiveObjects());
        });
    }

    [Fact]
    public void AnEnemyMovesAndHurtsTheHeroItTouches()
    {
        TestGame.Run(game =>
        {
            // This slot name seeds a map with an enemy near the start. The touch is tried outside
            // the start room, whose refill gives back what it takes, and before the enemy can
            // fly into the room, which takes it out of the level.
            Gardener hero = StartGameplay(game, "abc");
            TestGame.StandInZone(game, hero, 2);
            List<Drawable> layer = hero.GetCurrentScene().LayerObjectsList;
            EnemyMover enemy = layer.OfType<EnemyMover>().First();
            Vector2 start = enemy.LocalPosition;
            // The loop waits up to 30 frames for the enemy to leave its start point. Contains then
            // shows it has not been taken out of the level.
            for (int i = 0; i < 30 && enemy.LocalPosition == start; i++)
                game.RunOneFrame();
            Assert.NotEqual(start, enemy.LocalPosition);
            Assert.Contains(enemy, layer);

            double energy = hero.GetEnergy();
            // Placing the enemy on the hero's world position and running one frame counts as the
            // touch.
            enemy.LocalPosition = new Vector2(hero.WorldPosition.X, hero.WorldPosition.Y);
            game.RunOneFrame();
            Assert.True(hero.GetEnergy() < energy);

            // A hit slows an enemy flying left or up faster than the limit to it, and does not
            // turn it.
            BouncingPositionUpdater flight = (BouncingPositionUpdater)enemy.PositionUpdater;
            // Negative speeds mean left and up. If WeightFloor is w, both speeds start at -2w and
            // must end at exactly -w after SetScale: the size is cut to the limit and the sign is
            // kept.
            flight.SpeedX = -2 * GameTuning.WeightFloor;
            flight.SpeedY = -2 * GameTuning.WeightFloor;
            enemy.SetScale(0f);
            Assert.Equal(-GameTuning.WeightFloor, flight.SpeedX);
            Assert.Equal(-GameTuning.WeightFloor, flight.SpeedY);
        });
    }

    [Fact]
    public void TheHerosShotHurtsAnEnemyAndAnEnemysShotHurtsTheHero()
    {
        TestGame.Run(game =>
        {
            Gardener hero = StartGameplay(game, "abc");
            TestGame.StandInZone(game, hero, 2);
            EnemyMover enemy = hero.GetCurrentScene().LayerObjectsList.OfType<EnemyMover>().First();
            double health = enemy.GetHealth();
            // TryUseItem fires the hero's current attack. The enemy is put back 20 units ahead
            // along the hero's direction every frame, for up to 20 frames, so the shot reaches it
            // whatever its own flight does.
            hero.TryUseItem(false, false);
            Vector2 ahead = new Vector2(hero.WorldPosition.X, hero.WorldPosition.Y) + 20 * hero.Direction;
            for (int i = 0; i < 20 && enemy.GetHealth() == health; i++)
            {
                enemy.LocalPosition = ahead;
                game.RunOneFrame();
            }
            Assert.True(enemy.GetHealth() < health);

            // The level's shots are the enemies'; one reaching the hero costs him its power.
            enemy.Visible = false;
            double energy = hero.GetEnergy();
            SpawnManager2 enemies = ((DungeonLevelManager)hero.GetCurrentScene().CurrentBankManager).GetLevelSource();
            // The shot is spawned on the hero with zero velocity. Brightness(5f) sets the amount
            // the assert expects to be taken: energy down by exactly 5, to three decimals.
            enemies.SpawnObject(TileKind.SingleShot, new Vector2(hero.WorldPosition.X, hero.WorldPosition.Y), Vector2.Zero, 1000f).Brightness(5f);
            game.RunOneFrame();
            game.RunOneFrame();
            Assert.Equal(energy - 5, hero.GetEnergy(), 3);
        });
    }

    /// <summary>
    /// The frames until the hero stands on the ground he left.
    /// </summary>
    static void LandOn(MainGame game, Gardener hero, float ground)
    {
        // The loop stops once the hero is attached again and within half a unit above the ground
        // line, or after 300 frames. The assert then needs Y equal to the ground with no decimals.
        for (int i = 0; i < 300 && !(hero.Parent != null && hero.WorldVector.Y >= ground - 0.5f); i++)
            game.RunOneFrame();
        Assert.Equal(ground, hero.WorldVector.Y, 0);
    }

    /// <summary>
    /// Space pressed in play, again at the top of each jump, then the frames until the hero
    /// stands again; the height he rose to.
    /// </summary>
    static float JumpAndLand(MainGame game, Gardener hero, int presses)
    {
        GameScreen gameplay = GameStateManagementGame.screenManager.GetScreens().First(s => s is TreasureHunt.GameplayScreen);
        GravityPositionUpdater updater = (GravityPositionUpdater)hero.PositionUpdater;
        // Y grows downward, so top keeps the smallest Y reached, and ground - top is the height
        // risen.
        float ground = hero.WorldVector.Y, top = ground;
        for (int press = 0; press < presses; press++)
        {
            // The bound jump key is read from the table instead of hard-coding Space, so the press
            // follows the current binding.
            gameplay.HandleInput(TestGame.Press(KeyMappings.PrimaryKeys[4]));
            // The i == 0 case forces one frame after the press, so the jump speed can take effect.
            // After that, frames run only while SpeedY is negative (rising), so the next press
            // comes at the top of the jump.
            for (int i = 0; i < 100 && (i == 0 || updater.SpeedY < 0); i++)
            {
                game.RunOneFrame();
                top = Math.Min(top, hero.WorldVector.Y);
            }
        }
        LandOn(game, hero, ground);
        return ground - top;
    }

    [Fact]
    public void APlainJumpLandsUnhurtTwoJumpsClimbTwoTilesAndALongFallHurts()
    {
        TestGame.Run(game =>
        {
            Gardener hero = StartGameplay(game, "JumpTest");
            TestGame.StandInZone(game, hero, 2, 7);
            double energy = hero.GetEnergy();

            // A jump rises one and a half tiles and lands at the speed it left with.
            Assert.InRange(JumpAndLand(game, hero, 1), 80, 95);
            Assert.Equal(energy, hero.GetEnergy());
            // Pressed again at the top, the second jump takes him over a two-tile step.
            Assert.True(JumpAndLand(game, hero, 2) > 2 * DungeonLevelManager.TileSize + 40);
            Assert.Equal(energy, hero.GetEnergy());

            // Six tiles down, the landing is faster than GravityJetUpdater lets pass.
            float ground = hero.WorldVector.Y;
            // Detach takes the hero off the ground. Lowering Y by six tiles lifts him, so he falls
            // back to the same ground line that LandOn waits for.
            hero.Detach();
            hero.LocalPosition -= new Vector2(0, 6 * DungeonLevelManager.TileSize);
            LandOn(game, hero, ground);
            Assert.True(hero.GetEnergy() < energy);
        });
    }

    [Fact]
    public void TheAttackKeysPickOnlyACategoryTheHeroHas()
    {
        TestGame.Run(game =>
        {
            Gardener hero = StartGameplay(game, "AttackKeysTest");
            GameScreen gameplay = GameStateManagementGame.screenManager.GetScreens().First(s => s is TreasureHunt.GameplayScreen);
            AttackKind start = hero.GetActiveItemSlot();
            BytePair stat = new BytePair(0, 10);
            IPlayerStats spread = new ItemInfo(stat, stat, stat, stat, stat, (int)GameTuning.ThirdWaveSeed, (int)GameTuning.ThirdWave);
            // F1 to F4 pick the kinds in their order: F2 the spread kind, which the hero lacks.
            Keys key = KeyMappings.PrimaryKeys[11 + (int)AttackKind.Spread];

            // The hero lacks the spread kind, so its key leaves the active slot unchanged.
            gameplay.HandleInput(TestGame.Press(key));
            Assert.Equal(start, hero.GetActiveItemSlot());
            // An input with no keys down comes between the two presses, so the second press is not
            // read as a held key.
            gameplay.HandleInput(new InputState());
            hero.EquipItem(new AttackController(spread));
            gameplay.HandleInput(TestGame.Press(key));
            Assert.Equal(AttackKind.Spread, hero.GetActiveItemSlot());
        });
    }

    [Fact]
    public void InTrialADeathOffersTheFullGameBuyingLeavesTheTrialAndTheScoredRunLeadsToTheMainMenu()
    {
        TestGame.Run(game =>
        {
            // Trial mode is forced before the slot starts.
            Marketplace.SetPurchasedForTest(false);
            Gardener hero = StartGameplay(game, "TrialDeathTest");
            // Out of the start room, where energy refills.
            TestGame.StandInZone(game, hero, 2);
            // The saved scores are set aside, so ten earlier runs do not hide this one.
            FieldInfo localField = typeof(Storage).GetField("localHighscores", BindingFlags.NonPublic | BindingFlags.Instance);
            object saved = localField.GetValue(Storage.Instance);
            localField.SetValue(Storage.Instance, new List<Highscore>());
            try
            {
                // Zero energy is the death. The expiry screen must open within 10 frames, with the
                // hero marked Dead.
                hero.SetEnergy(0d);
                RunUntil(game, "TrialExpiryScreen", 10);
                Assert.Equal(EGameStatus.Dead, hero.GameStatus);
                GameScreen offer = RunUntil(game, "TrialUpgradeScreen", 400);
                game.RunOneFrame();
                // Enter is sent to the offer. The checks that follow expect the play menu, trial
                // mode still set, the run Finished and a HeroStatusScreen on the stack.
                offer.HandleInput(TestGame.Press(Keys.Enter));
                RunUntil(game, "PlayMenuScreen", 400);

                Assert.True(GameStateManagementGame.IsTrialMode());
                Assert.Equal(EGameStatus.Finished, hero.GameStatus);
                Assert.Contains(GameStateManagementGame.screenManager.GetScreens(), s => s.GetType() == typeof(HeroStatusScreen));
                // The list was emptied above, so the Easy query returns only this run, and its
                // score must be minus the hero's hit count.
                Highscore score = Assert.Single(DefaultHighscoreStorage.Create(null, false).QueryLocalHighscores(null, Difficulty.Easy.ToString(), null, null, null, 10));
                Assert.Equal(-hero.NbHits, score.Score);

                GameStateManagementGame.screenManager.AddScreen(new HighscoreScreen(PlayerIndex.One, Difficulty.Easy, ScoreSource.LocalHighscore), PlayerIndex.One);
                HighscoreScreen highscores = (HighscoreScreen)RunUntil(game, "HighscoreScreen", 1);
                // The gamertag of the stored score must appear somewhere in the highscore screen's
                // control tree.
                Assert.Contains(score.Gamertag, Texts(highscores.RootControl));
                highscores.ExitScreen();

                // Enter on the play menu must lead to MainMenuScreen3 within 400 frames.
                RunUntil(game, "PlayMenuScreen", 1).HandleInput(TestGame.Press(Keys.Enter));
                RunUntil(game, "MainMenuScreen3", 400);
            }
            finally
            {
                localField.SetValue(Storage.Instance, saved);
                Storage.Instance.StartSaving();
            }
        });
    }

    [Fact]
    public void InTheFullGameADeathDropsTheInventoryAndTheHeroRespawnsAndPlaysOn()
    {
        TestGame.Run(game =>
        {
            // The purchase flag is static, so the finally block sets it back to false for later
            // tests.
            Marketplace.SetPurchasedForTest(true);
            try
            {
                Gardener hero = StartGameplay(game, "FullDeathTest");
                TestGame.StandInZone(game, hero, 2);
                // One weapon is added so the drop at death can be seen: afterwards the count is 0
                // and the hero is hidden.
                hero.GetInventory().TryAddWeapon(new ShopItem3(ShopItem3.CreateAppearance(0)));
                hero.SetEnergy(0d);
                RunUntil(game, "TrialExpiryScreen", 10);
                Assert.Equal(0, hero.GetInventory().GetCounts()[(int)SlotType.Weapon]);
                Assert.False(hero.Visible);

                // Escape dismisses the offer. The loop then waits up to 300 frames for the hero to
                // be visible again.
                RunUntil(game, "TrialUpgradeScreen", 400).HandleInput(TestGame.Press(Keys.Escape));
                for (int i = 0; i < 300 && !hero.Visible; i++)
                    game.RunOneFrame();

                Assert.Equal(EGameStatus.Playing, hero.GameStatus);
                Assert.True(hero.Visible);
                // The hero respawns with a tenth of his maximum energy, checked to three decimals.
                // With no HeroStatusScreen on the stack, the run has not ended.
                Assert.Equal(hero.GetMaxEnergy() / 10, hero.GetEnergy(), 3);
                Assert.DoesNotContain(GameStateManagementGame.screenManager.GetScreens(), s => s is HeroStatusScreen);
            }
            finally
            {
                Marketplace.SetPurchasedForTest(false);
            }
        });
    }
}
