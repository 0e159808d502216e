/*
 * Drives the game's real screen manager with small test screens and a test menu. The tests check
 * update and input order, which screens count as covered, menu wrapping and selection, and the
 * loading screen's handover. TestScreen writes each Update and HandleInput call into a log shared
 * by all the screens and keeps the last covered flag. TestMenu exposes the menu's protected entry
 * list and selected index. NewScreenManager empties the shared static manager, so each test starts
 * from a bare stack.
 */
using System.Collections.Generic;
using Base;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

// The game keeps its state in statics (the screen manager, the saved map), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The screen stack, menus and the loading screen, run by a real game's screen manager.
/// </summary>
public class ScreenTests
{
    /// <summary>
    /// All screens write to one log, so the entries show the order of calls across the whole stack.
    /// The nonzero off transition means an exiting screen takes some time to leave.
    /// </summary>
    sealed class TestScreen : GameScreen
    {
        public readonly List<string> Log;
        readonly string name;
        public bool Covered;

        public TestScreen(string name, List<string> log, bool popup)
        {
            this.name = name;
            Log = log;
            IsPopup = popup;
            TransitionOffTime = System.TimeSpan.FromSeconds(0.2);
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
            // Only the covered flag from the most recent update is kept.
            Covered = coveredByOtherScreen;
            Log.Add("update " + name);
        }

        public override void HandleInput(InputState input)
        {
            Log.Add("input " + name);
        }
    }

    sealed class TestMenu : MenuScreen
    {
        public TestMenu() : base(new GridMenuLayouter(1, 0, 40, Vector2.Zero)) { }
        public void Add(MenuEntry entry) { MenuEntries.Add(entry); }
        public int Selected { get { return m_selectedEntry; } }
    }

    /// <summary>
    /// The game's own screen manager (the game of TestGame, run on its thread), emptied.
    /// </summary>
    static ScreenManager NewScreenManager()
    {
        ScreenManager manager = GameStateManagementGame.screenManager;
        foreach (GameScreen screen in manager.GetScreens())
            manager.RemoveScreen(screen);
        return manager;
    }

    [Fact]
    public void OnlyTheTopScreenGetsInputAndScreensUnderAFullScreenAreCovered()
    {
        TestGame.Run(game =>
        {
            ScreenManager manager = NewScreenManager();
            List<string> log = new List<string>();
            TestScreen bottom = new TestScreen("bottom", log, false);
            TestScreen middle = new TestScreen("middle", log, false);
            TestScreen popup = new TestScreen("popup", log, true);
            manager.AddScreen(bottom, null);
            manager.AddScreen(middle, null);
            manager.AddScreen(popup, null);

            // One update walks the stack from the top. The popup updates first and gets the input,
            // while the middle and bottom screens are only updated. The middle screen is not
            // covered, because only a popup is above it. The bottom screen is covered, because the
            // full-screen middle is above it.
            manager.Update(new GameTime());

            Assert.Equal(new[] { "update popup", "input popup", "update middle", "update bottom" }, log);
            Assert.False(middle.Covered);
            Assert.True(bottom.Covered);
        });
    }

    [Fact]
    public void MenuSelectionWrapsAcceptRunsTheSelectedEntryAndCancelCloses()
    {
        TestGame.Run(game =>
        {
            ScreenManager manager = NewScreenManager();
            TestMenu menu = new TestMenu();
            manager.AddScreen(menu, PlayerIndex.One);
            List<int> chosen = new List<int>();
            for (int i = 0; i < 3; i++)
            {
                // The loop variable is copied on each pass, so each handler records its own entry
                // number.
                int index = i;
                MenuEntryText entry = new MenuEntryText("entry", null, 20);
                entry.Selected += (sender, e) => chosen.Add(index);
                menu.Add(entry);
            }

            // Up from entry 0 wraps to the last entry, 2, and Down from 2 wraps back to 0. One
            // more Down, then Enter, runs only the handler for entry 1.
            menu.HandleInput(TestGame.Press(Keys.Up));
            Assert.Equal(2, menu.Selected);
            menu.HandleInput(TestGame.Press(Keys.Down));
            Assert.Equal(0, menu.Selected);
            menu.HandleInput(TestGame.Press(Keys.Down));
            menu.HandleInput(TestGame.Press(Keys.Enter));
            Assert.Equal(new[] { 1 }, chosen);

            // Escape cancels, which must start the menu's exit.
            menu.HandleInput(TestGame.Press(Keys.Escape));
            Assert.True(menu.IsExiting);
        });
    }

    [Fact]
    public void TheLoadingScreenHandsOverOnceTheOtherScreensAreGone()
    {
        TestGame.Run(game =>
        {
            ScreenManager manager = NewScreenManager();
            List<string> log = new List<string>();
            TestScreen old = new TestScreen("old", log, false);
            TestScreen next = new TestScreen("next", log, false);
            manager.AddScreen(old, null);

            // Load must mark the current screen as exiting at once.
            LoadingScreen.Load(manager, false, null, string.Empty, "gui", next);
            Assert.True(old.IsExiting);
            // Each update advances 0.1 seconds, so the 0.2 second off transition can finish in a
            // few frames. Draw runs each frame as in the game loop. The loop stops when next
            // reaches the bottom of the stack, or after 100 frames.
            for (int frame = 0; frame < 100 && manager.GetScreens()[0] != next; frame++)
            {
                manager.Update(new GameTime(System.TimeSpan.Zero, System.TimeSpan.FromSeconds(0.1)));
                manager.Draw(new GameTime());
            }

            // Once the handover is done, next must be the only screen left.
            Assert.Equal(new GameScreen[] { next }, manager.GetScreens());
        });
    }
}
