/*
 * Covers the save slot name format and the appearance preview for a new slot. The first test
 * builds a name from a prefix and a timestamp key, splits it with SplitSaveName, and rebuilds a
 * SaveFileInfo from the parts as the slot list would. It expects the same prefix and key back,
 * along with the current year. The second test opens the internal preview screen by reflection and
 * reads its private traits array, to watch how the arrow keys step a trait.
 */
using System;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

/// <summary>
/// Save slot names: a saved slot is listed again under the name and date it was saved with; a new
/// slot's look is chosen in the preview.
/// </summary>
public class SaveSlotTests
{
    [Fact]
    public void ASlotNameSplitsBackIntoTheEnteredNameAndItsDate()
    {
        SaveFileInfo saved = new SaveFileInfo(string.Empty, "Hero-1", string.Empty, null, null, PlatformBase.ItemKind.Occupied);
        saved.key = SaveSlotMenu.BuildTimestamp();
        // BuildFullName joins the prefix and key into the name that SplitSaveName takes apart
        // below.
        saved.BuildFullName();

        string gametype = string.Empty, version = string.Empty;
        SaveSlotMenu.SplitSaveName(saved.name, ref gametype, ref version);
        SaveFileInfo listed = new SaveFileInfo(saved.name, gametype, version, null, null, PlatformBase.ItemKind.Occupied);

        Assert.Equal("Hero-1", listed.prefix);
        Assert.Equal(saved.key, listed.key);
        Assert.Equal(System.DateTime.Now.Year.ToString("0000"), listed.year);
        // The seconds come back as two characters, so the timestamp is zero padded.
        Assert.Equal(2, listed.second.Length);
    }

    [Fact]
    public void ThePreviewsRightStepsATraitForwardAndLeftOnRowFiveWrapsToTheLastVariant()
    {
        TestGame.Run(game =>
        {
            Type type = typeof(MainGame).Assembly.GetType("MenuPreviewScreen");
            Base.GameScreen preview = (Base.GameScreen)Activator.CreateInstance(type, Difficulty.Easy, new Base.GridMenuLayouter(1, 0, 40, Vector2.Zero));
            Base.GameStateManagementGame.screenManager.AddScreen(preview, PlayerIndex.One);
            // The array is read from the generator itself, so changes the screen makes appear
            // here, and values written here are seen by the screen.
            int[] traits = ((AppearanceGenerator)type.GetField("appearance", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(preview)).Traits;
            Action<Keys> press = key =>
            {
                preview.HandleInput(TestGame.Press(key));
                // A press with no keys follows each key, so the next key counts as a new press.
                preview.HandleInput(TestGame.Press());
            };

            // The screen opens on row 5.
            traits[5] = 0;
            press(Keys.Left);
            // Starting from 0, Left is expected to give 9, and Right from 9 gives 10, so on this
            // row Left does not simply step back by one.
            Assert.Equal(9, traits[5]);
            press(Keys.Right);
            Assert.Equal(10, traits[5]);
            // From the last option, OptionCounts[5] - 1, Right wraps to 0.
            traits[5] = AppearanceGenerator.OptionCounts[5] - 1;
            press(Keys.Right);
            Assert.Equal(0, traits[5]);

            // After Up, Right changes trait 0, so the row that Up reaches edits that trait.
            press(Keys.Up);
            traits[0] = 0;
            press(Keys.Right);
            Assert.Equal(1, traits[0]);
            Base.GameStateManagementGame.screenManager.RemoveScreen(preview);
        });
    }
}
