/*
 * Tests the step-select scrolling panel through a minimal subclass whose content is Count rows, 30
 * pixels each. Each press is sent as a single keyboard state. The tests follow the selected index
 * and the scroll offset, and check how the selection is clamped or moved when items are removed or
 * added.
 */
using System;
using Base;
using Controls;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

public class StepSelectScrollingPanelTests
{
    // Rows of 30 pixels, measured as the save slot menu measures its list: one line per item.
    sealed class Rows : StepSelectScrollingPanelControl
    {
        public int Count;

        /// <summary>
        /// A row height of 30 is passed to the base. ComputeSize reports 400 wide and 30 per row,
        /// so three rows measure 90.
        /// </summary>
        public Rows(int count) : base(null, 30, 0)
        {
            Count = count;
        }

        public override Vector2 ComputeSize()
        {
            return new Vector2(400, 30 * Count);
        }

        public float ScrollOffset
        {
            get { return GetScrollOffset(); }
        }
    }

    static void Press(Control panel, Keys key)
    {
        InputState input = new InputState();
        // Only the current keyboard state is filled in for the first player, and the input is
        // passed as player one.
        input.CurrentKeyboardStates[0] = new KeyboardState(key);
        panel.HandleInput(input, PlayerIndex.One);
    }

    [Fact]
    public void EachPressMovesTheSelectionOneItemWithinTheListAndScrollsItToTheTop()
    {
        Rows rows = new Rows(3);
        rows.Position = new Vector2(600, 300);
        // Custom up and down keys replace the defaults, and after that the plain Down key is
        // expected to be ignored.
        rows.ScrollTracker.UpKey = Keys.W;
        rows.ScrollTracker.DownKey = Keys.S;
        Assert.Equal(0, rows.ScrollTracker.SelectedItemIndex);

        Press(rows, Keys.S);
        Assert.Equal(1, rows.ScrollTracker.SelectedItemIndex);
        // The offset is the index times the row height: index 1 gives 30 and index 2 gives 60.
        Assert.Equal(30f, rows.ScrollOffset);
        Press(rows, Keys.Down);
        Assert.Equal(1, rows.ScrollTracker.SelectedItemIndex);
        Press(rows, Keys.S);
        // The second S finds the selection already at index 2, the last of three rows, so it stays
        // there.
        Press(rows, Keys.S);
        Assert.Equal(2, rows.ScrollTracker.SelectedItemIndex);
        Assert.Equal(60f, rows.ScrollOffset);
        Press(rows, Keys.W);
        Assert.Equal(1, rows.ScrollTracker.SelectedItemIndex);
        Assert.Equal(new Rectangle(600, 300, 400, 420), rows.ScrollTracker.CanvasRect);
    }

    [Fact]
    public void TheSelectionFollowsTheListWhenItShrinksAndGrows()
    {
        Rows rows = new Rows(3);
        Press(rows, Keys.Down);
        Press(rows, Keys.Down);

        rows.Count = 1;
        // With one item left, index 2 is clamped to 0. With no items, the index becomes -1 and the
        // offset 0.
        rows.OnItemRemoved(null, EventArgs.Empty);
        Assert.Equal(0, rows.ScrollTracker.SelectedItemIndex);
        rows.Count = 0;
        rows.OnItemRemoved(null, EventArgs.Empty);
        Assert.Equal(-1, rows.ScrollTracker.SelectedItemIndex);
        Assert.Equal(0f, rows.ScrollOffset);

        rows.Count = 2;
        // Adding an item at index 1, with two items present, moves the selection from -1 to the
        // new item.
        rows.OnItemAdded(null, new ItemAddedEventArgs(1));
        Assert.Equal(1, rows.ScrollTracker.SelectedItemIndex);
    }
}
