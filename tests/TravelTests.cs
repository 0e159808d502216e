/*
 * Tests pause, quit, map and travel behaviour in a level generated by the running game, always on
 * the game thread through TestGame.Run. Play keeps one gameplay screen in a static field for all
 * tests, and builds a new one only when an earlier test has dropped it from the stack. It then
 * clears the other screens and runs frames until the hero exists. Key presses go straight to a
 * screen's HandleInput as one-frame InputStates, and an empty Press() stands for releasing every
 * key. Grab fakes the hero touching a chest so that the chest's menu can be answered.
 */
using System.Linq;
using System.Reflection;
using System.Threading;
using Base;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using PlatformBase;
using Xunit;

/// <summary>
/// Pause menu, treasure map, portal and rope travel, in a generated level run by the game.
/// </summary>
public class TravelTests
{
    /// <summary>
    /// Shared by every test in this class; the quit test leaves it off the stack, so the next call
    /// to Play builds it again.
    /// </summary>
    static TreasureHunt.GameplayScreen s_gameplay;

    /// <summary>
    /// A gameplay screen alone on the stack (started once, again if a test left it).
    /// </summary>
    static Gardener Play(MainGame game)
    {
        ScreenManager screens = GameStateManagementGame.screenManager;
        // A new screen is needed on the first call, or when a previous test (such as quitting to
        // the main menu) removed the old one.
        if (s_gameplay == null || !screens.GetScreens().Contains(s_gameplay))
        {
            // A fresh storage slot, set before the screen is built so the screen loads from it.
            GameDataStorage.StorageInfo = TestGame.NewSlot("TravelTest");
            s_gameplay = new TreasureHunt.GameplayScreen(PlayerIndex.One);
            s_gameplay.LoadingScreen = LoadingScreen.Load(screens, false, PlayerIndex.One, string.Empty, null, s_gameplay);
        }
        // Pause menus, maps and message boxes left by earlier tests are removed; a LoadingScreen
        // is kept so a load in progress can finish.
        foreach (GameScreen screen in screens.GetScreens())
            if (screen != s_gameplay && !(screen is LoadingScreen))
                screens.RemoveScreen(screen);
        // m_hero is private and stays null until the screen has made its hero, so it is read by
        // reflection.
        FieldInfo heroField = typeof(TreasureHunt.GameplayScreen).GetField("m_hero", BindingFlags.NonPublic | BindingFlags.Instance);
        // Runs up to 300 frames, stopping once the hero exists and the gameplay screen is alone
        // (the loading screen has gone).
        for (int i = 0; i < 300 && (heroField.GetValue(s_gameplay) == null || screens.GetScreens().Length > 1); i++)
            game.RunOneFrame();
        game.RunOneFrame();
        return (Gardener)heroField.GetValue(s_gameplay);
    }

    /// <summary>
    /// The hero touches the chest and presses the grab key (Enter) of the menu it offers.
    /// </summary>
    static void Grab(TreasureChestActor chest, Gardener hero)
    {
        DynamicMenuManager menus = ServiceLocator.GetDynamicMenuManager();
        // EnterFrame and EndFrame wrap the contact as in a real frame, so the menu the trigger
        // offers is in place when Enter is handled.
        menus.EnterFrame();
        chest.CurrentContactTrigger.OnContact(hero);
        menus.EndFrame(new GameTime());
        menus.HandleInput(PlayerIndex.One, TestGame.Press(Keys.Enter));
    }

    static Vector2 AttachOffset(Gardener hero)
    {
        // The spot where a hero ends up after travelling, relative to the chest: LabelOffset, plus
        // leftBagOffset only when GetHelpMode() returns 0.
        return (hero.GetHelpMode() == 0 ? Gardener.leftBagOffset : Vector2.Zero) + TreasureChestActor.LabelOffset;
    }

    [Fact]
    public void PauseStopsTheClockAndMusicAndResumeRestartsThem()
    {
        TestGame.Run(game =>
        {
            Play(game);
            s_gameplay.HandleInput(TestGame.Press(Keys.Escape));
            GameScreen pause = TestGame.Top<GameScreen>();
            Assert.Equal("PauseMenuScreen", pause.GetType().Name);
            // Paused play time must not move: after sleeping 30 ms the total is unchanged.
            long paused = Time.GetTotalPlayedTime();
            Thread.Sleep(30);
            Assert.Equal(paused, Time.GetTotalPlayedTime());
            // The music is expected to be paused only when a track is playing (CurrentTrack >= 0).
            Assert.Equal(BaseAudio.Instance.CurrentTrack >= 0, BaseAudio.MediaPlayerIsPaused());

            // Enter on the entry selected when the menu opens resumes play, so the menu exits and
            // the clock runs again.
            pause.HandleInput(TestGame.Press(Keys.Enter));
            Thread.Sleep(30);
            Assert.True(pause.IsExiting);
            Assert.True(Time.GetTotalPlayedTime() > paused);
            Assert.False(BaseAudio.MediaPlayerIsPaused());
        });
    }

    [Fact]
    public void QuitAsksFirstAndThenLoadsTheMainMenu()
    {
        TestGame.Run(game =>
        {
            Play(game);
            s_gameplay.HandleInput(TestGame.Press(Keys.Escape));
            GameScreen pause = TestGame.Top<GameScreen>();
            Assert.Equal("PauseMenuScreen", pause.GetType().Name);
            // Up selects the entry that opens the quit confirmation, shown as a MessageMenuScreen.
            pause.HandleInput(TestGame.Press(Keys.Up));
            pause.HandleInput(TestGame.Press(Keys.Enter));
            // Escape cancels the confirmation: gameplay stays and no loading starts.
            TestGame.Top<MessageMenuScreen>().HandleInput(TestGame.Press(Keys.Escape));
            Assert.Contains(s_gameplay, GameStateManagementGame.screenManager.GetScreens());
            Assert.DoesNotContain(GameStateManagementGame.screenManager.GetScreens(), s => s is LoadingScreen);

            // The quit entry is still selected, so Enter asks again, and this time Enter confirms.
            pause.HandleInput(TestGame.Press(Keys.Enter));
            TestGame.Top<MessageMenuScreen>().HandleInput(TestGame.Press(Keys.Enter));
            // Loading the menu takes frames; up to 300 are run until MainMenuScreen3 is on top.
            for (int i = 0; i < 300 && !(GameStateManagementGame.screenManager.GetScreens().Last().GetType().Name == "MainMenuScreen3"); i++)
                game.RunOneFrame();
            GameScreen[] screens = GameStateManagementGame.screenManager.GetScreens();
            Assert.Equal(new[] { "AnimatedBackgroundScreen", "MainMenuScreen3" }, screens.Select(s => s.GetType().Name));
        });
    }

    [Fact]
    public void MapOpensOnMPansZoomsAndClosesWhenMIsReleasedAgain()
    {
        TestGame.Run(game =>
        {
            Gardener hero = Play(game);
            s_gameplay.HandleInput(TestGame.Press(Keys.M));
            TreasureMapScreen map = TestGame.Top<TreasureMapScreen>();
            // The map opens with its cursor on the hero's tile.
            Point heroTile = DungeonLevelManager.ToTileCoordinates(hero.WorldPosition.X, hero.WorldPosition.Y);
            Assert.Equal(new Vector2(heroTile.X, heroTile.Y), map.GetCursorPosition());

            // The press that opened the map does nothing there.
            map.HandleInput(TestGame.Press(Keys.M));
            // Releasing the M that opened the map does not close it.
            map.HandleInput(TestGame.Press());
            Assert.Contains(map, GameStateManagementGame.screenManager.GetScreens());

            map.HandleInput(TestGame.Press(Keys.Right));
            Vector2 step = map.GetCursorPosition() - new Vector2(heroTile.X, heroTile.Y);
            // Right moves the cursor along X only.
            Assert.True(step.X > 0 && step.Y == 0);
            map.HandleInput(TestGame.Press(Keys.Tab));
            Vector2 before = map.GetCursorPosition();
            map.HandleInput(TestGame.Press(Keys.Down));
            // After Tab, one step is half as long: if Right moved 4 tiles, Down now moves 2.
            Assert.Equal(step.X / 2, map.GetCursorPosition().Y - before.Y);

            map.HandleInput(TestGame.Press(Keys.M));
            // A new press of M followed by its release closes the map.
            map.HandleInput(TestGame.Press());
            Assert.DoesNotContain(map, GameStateManagementGame.screenManager.GetScreens());
        });
    }

    [Fact]
    public void TheMapChestPlacesThePortalOnAMarkerAndTheHeroGoesThere()
    {
        TestGame.Run(game =>
        {
            Gardener hero = Play(game);
            GardenLevel level = hero.GetCurrentScene();
            // GetLeftGate gives the map chest, and its OwnerChest is the portal that travel moves.
            TreasureChestActor mapChest = level.GetLeftGate(), portal = mapChest.OwnerChest();
            // Unparented so that its LocalPosition can be put straight on the chest.
            hero.Parent = null;
            hero.LocalPosition = mapChest.LocalPosition;

            Grab(mapChest, hero);
            TreasureMapScreen map = TestGame.Top<TreasureMapScreen>();
            map.HandleInput(TestGame.Press(Keys.Enter));
            // Enter, the key that grabbed the chest, is held and released before any choice is
            // made.
            map.HandleInput(TestGame.Press());

            // No marker near the map's corner: refused, the map stays.
            map.SetCursorPosition(new Vector2(2, 2));
            map.HandleInput(TestGame.Press(Keys.Enter));
            Assert.Contains(map, GameStateManagementGame.screenManager.GetScreens());
            Assert.Equal(mapChest.LocalPosition, hero.LocalPosition);

            // A plain chest stands on each marker; one in the part of the map seen so far.
            DungeonLevelManager engine = (DungeonLevelManager)level.CurrentBankManager;
            // Picks the tile of the first visible chest other than the map chest for which
            // IsAreaClear(x, y, 2) is false.
            Point marker = level.LayerObjectsList.OfType<TreasureChestActor>().Where(c => c != mapChest && c.Visible)
                .Select(c => DungeonLevelManager.ToTileCoordinate(c.WorldPosition)).First(t => !engine.IsAreaClear(t.X, t.Y, 2));
            map.SetCursorPosition(new Vector2(marker.X, marker.Y));
            // Enter was held since the refused press, so it is released before pressing it again.
            map.HandleInput(TestGame.Press());
            map.HandleInput(TestGame.Press(Keys.Enter));
            Assert.DoesNotContain(map, GameStateManagementGame.screenManager.GetScreens());
            Point portalTile = DungeonLevelManager.ToTileCoordinate(new Point((int)portal.LocalPosition.X, (int)portal.LocalPosition.Y));
            // The portal's tile in the saved grid now has sheet row 1.
            Assert.Equal(1, GameDataStorage.BinaryState.tiles[portalTile.X][portalTile.Y].GetSheetRow());
            Assert.NotEqual(mapChest.LocalPosition, portal.LocalPosition);
            // The hero ends at the portal, shifted by the same offset as in AttachOffset.
            Assert.Equal(portal.LocalPosition + AttachOffset(hero), hero.LocalPosition);
        });
    }

    [Fact]
    public void APlainChestPullsTheHeroToTheMapChestAndKeepsThePortalThere()
    {
        TestGame.Run(game =>
        {
            Gardener hero = Play(game);
            GardenLevel level = hero.GetCurrentScene();
            TreasureChestActor mapChest = level.GetLeftGate(), portal = mapChest.OwnerChest();
            // Any visible chest that is neither the map chest nor the portal counts as plain.
            TreasureChestActor plain = level.LayerObjectsList.OfType<TreasureChestActor>().First(c => c != mapChest && c != portal && c.Visible);
            Assert.False(plain.UseVerboseArt());

            Grab(plain, hero);
            // Grabbing a plain chest sends the hero to the map chest, and the portal moves onto
            // the plain chest's world position.
            Assert.Equal(mapChest.LocalPosition + AttachOffset(hero), hero.LocalPosition);
            Assert.Equal(new Vector2(plain.WorldPosition.X, plain.WorldPosition.Y), portal.LocalPosition);
        });
    }
}
