using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Base;

namespace Controls
{
    /// <summary>
    /// The selection of a StepSelectScrollingPanelControl: the selected item, the keys that move
    /// it, and the canvas the list is seen through.
    /// </summary>
    public class ScrollTracker
    {
        readonly StepSelectScrollingPanelControl owner;
        int selected;

        internal ScrollTracker(StepSelectScrollingPanelControl owner)
        {
            this.owner = owner;
            UpKey = Keys.Up;
            DownKey = Keys.Down;
        }

        public Keys UpKey { get; set; }

        /// <summary>
        /// Raised when a key press moves the selection.
        /// </summary>
        public event EventHandler SelectionChanged;

        public Keys DownKey { get; set; }

        /// <summary>
        /// When set, the gamepad's DPad moves the selection too.
        /// </summary>
        public bool InterpretDPad { get; set; }

        /// <summary>
        /// The selected item, within the items there are now; -1 while there are none.
        /// </summary>
        public int SelectedItemIndex
        {
            get { return Math.Min(selected, owner.ItemCount - 1); }
            set { selected = value; }
        }

        /// <summary>
        /// The visible window of the list, in virtual pixels.
        /// </summary>
        public Rectangle CanvasRect
        {
            get { return owner.GetCanvas(); }
        }

        internal void HandleInput(InputState input, PlayerIndex playerIndex)
        {
            int index = SelectedItemIndex;
            if (IsNewPress(input, playerIndex, UpKey, Buttons.DPadUp))
                index--;
            if (IsNewPress(input, playerIndex, DownKey, Buttons.DPadDown))
                index++;
            if (index != SelectedItemIndex)
            {
                int before = SelectedItemIndex;
                selected = MathHelper.Clamp(index, 0, owner.ItemCount - 1);
                if (SelectedItemIndex != before && SelectionChanged != null)
                    SelectionChanged(owner, EventArgs.Empty);
            }
        }

        bool IsNewPress(InputState input, PlayerIndex playerIndex, Keys key, Buttons button)
        {
            PlayerIndex pressedBy;
            return input.IsNewKeyPress(key, playerIndex, out pressedBy) ||
                   (InterpretDPad && input.IsNewButtonPress(button, playerIndex, out pressedBy));
        }
    }
}
