using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Base;

namespace Controls
{
    /// <summary>
    /// A list of items one step high each, with one item selected: the up and down keys of the
    /// scroll tracker move the selection one item per press, and the list scrolls so that the
    /// selected item is the top row of the canvas. The items are counted from the content's height.
    /// </summary>
    public class StepSelectScrollingPanelControl : ScrollingPanelControl
    {
        readonly int stepHeight;
        readonly int canvasWidth;

        /// <param name="stepHeight">The height of one item.</param>
        /// <param name="canvasWidth">The width of the canvas; 0 takes the content's width.</param>
        public StepSelectScrollingPanelControl(GraphicsDevice graphicsDevice, int stepHeight, int canvasWidth)
            : base(graphicsDevice)
        {
            this.stepHeight = stepHeight;
            this.canvasWidth = canvasWidth;
            ScrollTracker = new ScrollTracker(this);
        }

        public ScrollTracker ScrollTracker { get; private set; }

        internal int ItemCount
        {
            get { return (int)Math.Ceiling(Size.Y / stepHeight); }
        }

        protected internal override Rectangle GetCanvas()
        {
            Rectangle canvas = base.GetCanvas();
            canvas.Width = canvasWidth != 0 ? canvasWidth : (int)Size.X;
            return canvas;
        }

        protected override float GetScrollOffset()
        {
            return Math.Max(0, ScrollTracker.SelectedItemIndex) * stepHeight;
        }

        protected override void HandleScrollInput(InputState input, PlayerIndex playerIndex)
        {
            ScrollTracker.HandleInput(input, playerIndex);
        }

        /// <summary>
        /// The list has grown: it is measured again, and the added item is selected.
        /// </summary>
        public virtual void OnItemAdded(object sender, EventArgs args)
        {
            InvalidateAutoSize();
            ItemAddedEventArgs added = args as ItemAddedEventArgs;
            if (added != null)
                ScrollTracker.SelectedItemIndex = added.Index;
        }

        public virtual void OnItemChanged(object sender, EventArgs args)
        {
            InvalidateAutoSize();
        }

        public virtual void OnItemRemoved(object sender, EventArgs e)
        {
            InvalidateAutoSize();
        }
    }
}
