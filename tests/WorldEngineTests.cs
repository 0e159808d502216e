/*
 * TestGame owns one MainGame on one background thread: Run queues a delegate, blocks until the
 * delegate has run there, and rethrows its exception on the calling thread. If the game failed to
 * start, every later Run rethrows that failure instead of running its work. The other helpers
 * build one-frame key input, read the top screen, make save slots, start gameplay and move the
 * hero into a zone. WorldEngineTests builds small DynamicLevels from placeholder boxes of size S
 * and steps them by hand, frame by frame. The pool and window tests use no game and run on the
 * test's own thread.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Base;
using PlatformBase;
using Xunit;

/// <summary>
/// The game, started once on a thread of its own (MonoGame wants every graphics call on the
/// thread that made the game); Run does the work there. It needs a display and, with no sound
/// card, ALSOFT_DRIVERS=null (see .ci/run).
/// </summary>
static class TestGame
{
    /// <summary>
    /// Work for the game thread, which takes items one at a time in the order they were added.
    /// </summary>
    static readonly BlockingCollection<Action> s_work = new BlockingCollection<Action>();
    static Thread s_thread;
    static MainGame s_game;
    /// <summary>
    /// Set if building the game or its first frame threw; later work rethrows it.
    /// </summary>
    static Exception s_failure;

    public static void Run(Action<MainGame> work)
    {
        // The lock makes sure only the first caller creates the thread.
        lock (s_work)
        {
            if (s_thread == null)
            {
                s_thread = new Thread(() =>
                {
                    try
                    {
                        s_game = new MainGame();
                        s_game.RunOneFrame();
                    }
                    catch (Exception e)
                    {
                        s_failure = e;
                    }
                    // This loop waits on the queue for as long as the process lives.
                    foreach (Action action in s_work.GetConsumingEnumerable())
                        action();
                });
                // A background thread, so the endless loop does not keep the test process alive.
                s_thread.IsBackground = true;
                s_thread.Start();
            }
        }
        // Set on the game thread and read only after done.Wait returns.
        Exception error = null;
        using (ManualResetEventSlim done = new ManualResetEventSlim())
        {
            s_work.Add(() =>
            {
                try { if (s_failure != null) throw s_failure; work(s_game); }
                catch (Exception e) { error = e; }
                done.Set();
            });
            done.Wait();
        }
        if (error != null)
            ExceptionDispatchInfo.Capture(error).Throw();
    }

    /// <summary>
    /// The input of one frame with the keys held down.
    /// </summary>
    public static InputState Press(params Keys[] keys)
    {
        InputState input = new InputState();
        // Only player one's current keyboard state is set; Press() with no keys means every key is
        // up.
        input.CurrentKeyboardStates[0] = new KeyboardState(keys);
        return input;
    }

    public static T Top<T>() where T : GameScreen
    {
        // The topmost screen; the cast throws InvalidCastException when it is not a T.
        return (T)GameStateManagementGame.screenManager.GetScreens().Last();
    }

    public static SaveFileInfo NewSlot(string name)
    {
        SaveFileInfo slot = new SaveFileInfo(string.Empty, name, string.Empty, null, null, ItemKind.Occupied);
        slot.BuildFullName();
        return slot;
    }

    /// <summary>
    /// Puts the hero on the nearest tile of the zone that he can stand on with the given open
    /// height, and runs until he stands there (the start room is the home zone 0, where energy
    /// refills).
    /// </summary>
    public static void StandInZone(MainGame game, Gardener hero, int zone, int headroom = 1)
    {
        ItemData[][] tiles = GameDataStorage.BinaryState.tiles;
        Point from = DungeonLevelManager.ToTileCoordinate(hero.WorldPosition);
        // Square rings of radius 1 to 39 around the hero's tile are searched; each radius scans
        // its whole square in x, then y order, and if nothing matches within 39 the hero is not
        // moved.
        for (int r = 1; r < 40; r++)
            for (int x = from.X - r; x <= from.X + r; x++)
                for (int y = from.Y - r; y <= from.Y + r; y++)
                    if (tiles[x][y].GetMinValue() == zone && tiles[x][y + 1].GetSlot() != BlockType.None
                        && Enumerable.Range(y - headroom, headroom + 1).All(h => tiles[x][h].GetSlot() == BlockType.None))
                    {
                        hero.Detach();
                        // The tile's pixel corner, plus 6 pixels on each axis.
                        hero.LocalPosition = new Vector2(x, y) * DungeonLevelManager.TileSize + new Vector2(6, 6);
                        // Runs up to 120 frames until the hero reports the zone and stands on
                        // something (Parent is set).
                        for (int i = 0; i < 120 && (hero.GetTileState() != zone || hero.Parent == null); i++)
                            game.RunOneFrame();
                        return;
                    }
    }

    /// <summary>
    /// The slot loaded as the slot list does, run until GameplayScreen has made its hero.
    /// </summary>
    public static Gardener StartGameplay(MainGame game, SaveFileInfo slot, out TreasureHunt.GameplayScreen gameplay)
    {
        GameDataStorage.StorageInfo = slot;
        gameplay = new TreasureHunt.GameplayScreen(PlayerIndex.One);
        gameplay.LoadingScreen = LoadingScreen.Load(GameStateManagementGame.screenManager, false, PlayerIndex.One, string.Empty, null, gameplay);
        FieldInfo heroField = typeof(TreasureHunt.GameplayScreen).GetField("m_hero", BindingFlags.NonPublic | BindingFlags.Instance);
        // Up to 300 frames, until the private m_hero field is set.
        for (int i = 0; i < 300 && heroField.GetValue(gameplay) == null; i++)
            game.RunOneFrame();
        return (Gardener)heroField.GetValue(gameplay);
    }
}

public class WorldEngineTests
{
    const int S = PlaceholderContentManager.PlaceholderSize;
    /// <summary>
    /// One frame lasting 1/60 of a second.
    /// </summary>
    static readonly GameTime Frame = new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(1 / 60.0));

    /// <summary>
    /// Counts how many times the hero touches the actor it is attached to.
    /// </summary>
    sealed class CountingTrigger : ContactTrigger
    {
        public int Count;
        public override void OnContact(Hero hero) { Count++; }
    }

    /// <summary>
    /// A level with a hero on a gravity updater, its collision pass set as GameplayScreen does.
    /// The placeholder textures make boxes of PlaceholderSize, S here.
    /// </summary>
    static DynamicLevel MakeLevel(Game game, Vector2 heroPosition, out Hero hero)
    {
        hero = new Hero(game.Content, "hero", "hero");
        hero.LocalPosition = heroPosition;
        hero.PositionUpdater = new GravityPositionUpdater(heroPosition, Vector2.Zero, 4f, new Vector2(0, 14), 0.85f, 10f, 25f);
        DynamicLevel level = new DynamicLevel(game.Content, null, null, hero, 60, 60, 10, 10, true, null);
        level.CollisionUpdater = new RefinedCollisionUpdater(level, hero, true);
        return level;
    }

    static Platform AddPlatform(DynamicLevel level, float x, float y)
    {
        Platform platform = new Platform(level.CurrentContentManager, "tile", "tile", level.GlobalClusterSet, level.CurrentHero);
        platform.LocalPosition = new Vector2(x, y);
        level.LayerObjectsList.Add(platform);
        return platform;
    }

    /// <summary>
    /// Each frame updates the level, then the hero, then resolves the hero's collisions.
    /// </summary>
    static void Step(DynamicLevel level, int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            level.Update(Frame);
            level.CurrentHero.Update(Frame);
            level.HandleCollision(level.CurrentHero, null);
        }
    }

    [Fact]
    public void AGeneratedLevelLoadsAroundTheHeroWhoLandsOnGroundAndWalks()
    {
        TestGame.Run(game =>
        {
            TreasureHunt.GameplayScreen gameplay;
            Gardener hero = TestGame.StartGameplay(game, TestGame.NewSlot("EngineTest"), out gameplay);
            GardenLevel level = hero.GetCurrentScene();
            game.RunOneFrame();

            // The banks around the view put pooled tiles into the level.
            Assert.NotEmpty(level.CurrentBankManager.BankList);
            Assert.Contains(level.LayerObjectsList, d => d is TexturedPlatform);
            Assert.True(hero.Visible);
            for (int i = 0; i < 600 && !(hero.Parent is TexturedPlatform); i++)
                game.RunOneFrame();
            Assert.IsAssignableFrom<TexturedPlatform>(hero.Parent);
            Rectangle ground = ((Collider)hero.Parent).OffsetedSpriteRectangle;
            Assert.Equal(ground.Top, hero.OffsetedSpriteRectangle.Bottom);

            int startX = hero.WorldPosition.X;
            for (int i = 0; i < 6; i++)
            {
                hero.HandleEntry(1f, 0f, 1f / 60);
                game.RunOneFrame();
            }
            Assert.True(hero.WorldPosition.X > startX);
        });
    }

    [Fact]
    public void AHeroFallsOntoAPlatformStandsOnItAndRidesItWhenItMoves()
    {
        TestGame.Run(game =>
        {
            Hero hero;
            DynamicLevel level = MakeLevel(game, new Vector2(100, 0), out hero);
            Platform platform = AddPlatform(level, 100, 200);

            Step(level, 60);
            // The platform's top is at y = 200, so a box S high rests with its position at 200 -
            // S.
            Assert.Equal(new Point(100, 200 - S), hero.WorldPosition);
            Assert.Same(platform, hero.Parent);
            Assert.Contains(hero.CollisionStructList, c => c.Object == platform);

            // A platform moving right at 60 pixels a second takes the hero along.
            platform.PositionUpdater = new LinearPositionUpdater(new Vector2(100, 200), 60f, new Vector2(100, 200), new Vector2(400, 200), false);
            Step(level, 60);
            // At 60 pixels a second, 60 frames of 1/60 s move it from x 100 to 160, and the hero
            // follows by the same 60.
            Assert.Equal(new Point(160, 200), platform.WorldPosition);
            Assert.Equal(new Point(160, 200 - S), hero.WorldPosition);
        });
    }

    [Fact]
    public void AWallStopsAWalkingHeroWhoKeepsStandingAndAFallingHeroLandsOnAnEdge()
    {
        TestGame.Run(game =>
        {
            Hero hero;
            DynamicLevel level = MakeLevel(game, new Vector2(0, 100 - S), out hero);
            // A floor of boxes from x = 0 to 5S at y = 100, with one more box on top at x = 4S as
            // a wall.
            for (int x = 0; x <= 5 * S; x += S)
                AddPlatform(level, x, 100);
            AddPlatform(level, 4 * S, 100 - S);
            // Two frames let the hero settle onto the floor before walking.
            Step(level, 2);

            for (int i = 0; i < 60; i++)
            {
                hero.HandleEntry(1f, 0f, 1f / 60);
                Step(level, 1);
            }
            // The hero stops with its right side against the wall's left side at 4S, so its
            // position is 3S.
            Assert.Equal(new Point(3 * S, 100 - S), hero.WorldPosition);
            Assert.Equal(0f, ((GravityPositionUpdater)hero.PositionUpdater).SpeedX);
            Assert.NotNull(hero.Parent);

            // Falling fast onto the very edge of a platform, it lands there: the side it came
            // from decides, not the shallower overlap.
            Hero faller;
            // The hero starts 30 pixels left of the platform, so only part of its box lies over
            // the platform's left edge.
            DynamicLevel edge = MakeLevel(game, new Vector2(-30, 0), out faller);
            AddPlatform(edge, 0, 200);
            Step(edge, 60);
            Assert.Equal(new Point(-30, 200 - S), faller.WorldPosition);
        });
    }

    [Fact]
    public void TouchingAnActorRunsItsTriggerEveryFrameWithoutStoppingTheHero()
    {
        TestGame.Run(game =>
        {
            Hero hero;
            DynamicLevel level = MakeLevel(game, new Vector2(0, 0), out hero);
            AddPlatform(level, 0, 100);
            SimpleCollisionActor chest = new SimpleCollisionActor(game.Content, "chest", "chest", level.GlobalClusterSet, hero);
            // The chest overlaps the hero's path down and its spot on the floor, but does not
            // block the hero.
            chest.LocalPosition = new Vector2(20, 60);
            CountingTrigger trigger = new CountingTrigger();
            chest.CurrentContactTrigger = trigger;
            level.LayerObjectsList.Add(chest);

            Step(level, 30);
            Assert.Equal(new Point(0, 100 - S), hero.WorldPosition);
            int touches = trigger.Count;
            // The first touch comes on some frame during the fall, so the count is only bounded
            // here.
            Assert.InRange(touches, 1, 30);
            Assert.Contains(hero.CollisionStructList, c => c.Object == chest);
            Step(level, 5);
            // Standing in contact, the trigger runs exactly once a frame.
            Assert.Equal(touches + 5, trigger.Count);

            // A hidden actor is not touched.
            chest.Visible = false;
            // Hiding the chest stops both the trigger and its collision entry.
            Step(level, 5);
            Assert.Equal(touches + 5, trigger.Count);
            Assert.DoesNotContain(hero.CollisionStructList, c => c.Object == chest);
        });
    }

    [Fact]
    public void TheHeroIsDeadOnceWhileItsDeathEffectShows()
    {
        TestGame.Run(game =>
        {
            Hero hero = new Hero(game.Content, "hero", "hero");
            hero.CurrentDieFx = new Movable(game.Content, "die");
            hero.CurrentDieFx.Visible = false;
            hero.Update(Frame);
            Assert.Equal(EGameStatus.Playing, hero.GameStatus);

            hero.CurrentDieFx.Visible = true;
            hero.Update(Frame);
            // A visible death effect makes the hero Dead.
            Assert.Equal(EGameStatus.Dead, hero.GameStatus);
            hero.GameStatus = EGameStatus.Playing;
            hero.Update(Frame);
            // With the effect still visible, setting Playing again holds and NbHits stays 1, so
            // one death is counted once.
            Assert.Equal(EGameStatus.Playing, hero.GameStatus);
            Assert.Equal(1, hero.NbHits);
        });
    }

    sealed class TwoSlotPool : MemoryPool
    {
        /// <summary>
        /// A pool with 4 kinds, in which only kind 3 is filled, with two objects.
        /// </summary>
        public TwoSlotPool() : base(4)
        {
            m_objectArray[3] = new[] { new MemoryPoolStruct { CurrentPooled = new Drawable(null, null) }, new MemoryPoolStruct { CurrentPooled = new Drawable(null, null) } };
            m_objectPoolSizeArray[3] = 2;
        }
    }

    [Fact]
    public void APoolHandsOutEachFreeObjectOnceAndTakesThemBack()
    {
        TwoSlotPool pool = new TwoSlotPool();
        Pooled first = pool.GetLockObject(3);
        Pooled second = pool.GetLockObject(3);
        Assert.NotSame(first, second);
        // Once both objects are out, a third request throws.
        Assert.Throws<InvalidOperationException>(() => pool.GetLockObject(3));

        pool.UnlockObject(first);
        // An object given back is handed out again.
        Assert.Same(first, pool.GetLockObject(3));
    }

    [Fact]
    public void TheWindowEasesTowardThePointAndTellsWhenItGotThere()
    {
        DisplayWindow window = new DisplayWindow(new Viewport(0, 0, 1280, 720), new float[] { 1, 2 }, 0, new Point(1280, 720), Point.Zero, false, 1280, 720, 0.85f, 0.95f);
        int processed = 0;
        window.ScrollProcessed += (sender, e) => processed++;

        // The first centring jumps.
        window.AutoCenter(1000, 1000);
        // The first centring jumps at once: Scroll is the point minus half the 1280x720 view,
        // (1000-640, 1000-360) = (360, 640), and the event fires once.
        Assert.Equal(new Vector2(360, 640), window.Scroll);
        Assert.Equal(1, processed);

        window.AutoCenter(1100, 1000);
        // Later moves ease toward the target, so the event does not fire straight away.
        Assert.Equal(1, processed);
        for (int i = 0; i < 200; i++)
            window.AutoCenter(1100, 1000);
        // After 200 calls the window has reached (1100-640, 1000-360) = (460, 640), and the event
        // has fired again.
        Assert.Equal(new Vector2(460, 640), window.Scroll);
        Assert.True(processed > 1);

        // Zooming keeps the middle; a world rectangle shows twice as big around it.
        window.ZoomIn();
        Rectangle screen;
        Assert.True(window.TransformSpriteRectangle(new Rectangle(1100, 1000, 32, 32), out screen, false));
        // The point (1100, 1000) at the middle of the window maps to the screen middle (640, 360),
        // and the 32-pixel box becomes 64 pixels.
        Assert.Equal(new Rectangle(640, 360, 64, 64), screen);
        // A rectangle outside the view gives false.
        Assert.False(window.TransformSpriteRectangle(new Rectangle(0, 0, 32, 32), out screen, false));
    }
}
