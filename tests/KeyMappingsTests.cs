/*
 * Checks the key binding table: which keys count as taken for an action, how a binding made on the
 * key bindings screen is stored and then reset with R, and how a new key press is read from two
 * keyboard states. The first and last tests call KeyMappings directly. The middle test drives the
 * game's internal screen inside TestGame.Run, finding the screen type by name. The mappings are
 * shared static state, so the tests that read bindings call RestoreDefaultKeys first.
 */
using System;
using Base;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

public class KeyMappingsTests
{
    [Fact]
    public void KeyBoundToAnotherActionIsTakenButItsOwnKeyIsNot()
    {
        // Another test may have rebound keys, so the default layout is restored before the
        // expectations below rely on it.
        KeyMappings.RestoreDefaultKeys();
        Assert.True(KeyMappings.IsKeyTaken(Keys.Space, 0));
        // Up is action 0's own default key, as the R reset below shows, so it does not count as
        // taken against that same action.
        Assert.False(KeyMappings.IsKeyTaken(Keys.Up, 0));
        Assert.False(KeyMappings.IsKeyTaken(Keys.Q, 0));
        // The reserved slots at the end are left out of the check.
        Assert.False(KeyMappings.IsKeyTaken(Keys.Escape, 0));
    }

    [Fact]
    public void ABindingSurvivesReopeningTheKeyBindingsScreenAndRRestoresTheDefaults()
    {
        TestGame.Run(game =>
        {
            KeyMappings.RestoreDefaultKeys();
            ScreenManager manager = GameStateManagementGame.screenManager;
            Func<GameScreen> open = () =>
            {
                // The screen type is not public, so it is looked up by name in the game assembly
                // and built with a layouter.
                GameScreen screen = (GameScreen)Activator.CreateInstance(typeof(MainGame).Assembly.GetType("KeyBindingsScreen"),
                    new GridMenuLayouter(1, 0, 40, Vector2.Zero));
                manager.AddScreen(screen, PlayerIndex.One);
                return screen;
            };
            GameScreen bindings = open();
            // C opens the list, Enter waits for a key on the first entry (up), W is bound to it.
            foreach (Keys key in new[] { Keys.C, Keys.Enter, Keys.W, Keys.Escape, Keys.Escape })
                bindings.HandleInput(TestGame.Press(key));
            // The screen is removed before the check, so the binding is read from KeyMappings
            // itself and not from the screen.
            manager.RemoveScreen(bindings);
            Assert.Equal(Keys.W, KeyMappings.PrimaryKeys[0]);

            // A new screen instance must start from the stored binding, not from the defaults.
            bindings = open();
            Assert.Equal(Keys.W, KeyMappings.PrimaryKeys[0]);
            bindings.HandleInput(TestGame.Press(Keys.R));
            Assert.Equal(Keys.Up, KeyMappings.PrimaryKeys[0]);
            // The primary table must not be the default array itself, so a later rebinding cannot
            // change the defaults.
            Assert.NotSame(KeyMappings.DefaultKeys, KeyMappings.PrimaryKeys);
            manager.RemoveScreen(bindings);
            GameDataStorage.SaveKeyboardConfig();
        });
    }

    [Fact]
    public void ReadPressedKeyReportsANewPressOnceAndLettersFirst()
    {
        // The index is carried between calls by ref, and the test expects it to reach 1 once B has
        // been reported.
        int index = 0;
        var now = new KeyboardState(Keys.D5, Keys.B);
        // B is down now and was not before, so it is new, and it comes back ahead of D5 even
        // though D5 is listed first.
        Assert.Equal(Keys.B, KeyMappings.ReadPressedKey(now, new KeyboardState(), ref index));
        Assert.Equal(1, index);
        // B is already held in the previous state, so only D5 counts as new.
        Assert.Equal(Keys.D5, KeyMappings.ReadPressedKey(now, new KeyboardState(Keys.B), ref index));
        // Nothing changed between the two states, and the test expects Escape for that case.
        Assert.Equal(Keys.Escape, KeyMappings.ReadPressedKey(now, now, ref index));
    }
}
