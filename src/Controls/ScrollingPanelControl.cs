using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Base;

namespace Controls
{
    /// <summary>
    /// A panel seen through a window, its canvas: the content is clipped to the canvas and moved
    /// up by the scroll offset. The menu up and down inputs scroll it while it is taller than the
    /// canvas.
    /// </summary>
    public class ScrollingPanelControl : PanelControl
    {
        /// <summary>
        /// How far one menu up or down press scrolls, in virtual pixels.
        /// </summary>
        const float ScrollStep = 35f;

        static readonly RasterizerState ClipState = new RasterizerState { ScissorTestEnable = true };

        readonly GraphicsDevice graphicsDevice;
        float scrollOffset;

        public ScrollingPanelControl(GraphicsDevice graphicsDevice)
        {
            this.graphicsDevice = graphicsDevice;
        }

        /// <summary>
        /// The window the content is seen through, in virtual pixels: from the position to the
        /// bottom right of the virtual screen.
        /// </summary>
        protected internal virtual Rectangle GetCanvas()
        {
            return new Rectangle((int)Position.X, (int)Position.Y,
                                 SmartSpriteBatch.VirtualWidth - (int)Position.X, SmartSpriteBatch.VirtualHeight - (int)Position.Y);
        }

        /// <summary>
        /// How far the content is moved up, in virtual pixels.
        /// </summary>
        protected virtual float GetScrollOffset()
        {
            return scrollOffset;
        }

        public override void HandleInput(InputState input, PlayerIndex playerIndex)
        {
            base.HandleInput(input, playerIndex);
            HandleScrollInput(input, playerIndex);
        }

        protected virtual void HandleScrollInput(InputState input, PlayerIndex playerIndex)
        {
            if (input.IsMenuUp(playerIndex))
                scrollOffset -= ScrollStep;
            if (input.IsMenuDown(playerIndex))
                scrollOffset += ScrollStep;
            scrollOffset = MathHelper.Clamp(scrollOffset, 0f, Math.Max(0f, Size.Y - GetCanvas().Height));
        }

        /// <summary>
        /// Draws the children scrolled and clipped to the canvas; the batch is restarted with a
        /// scissor test for them and begun again as before afterwards.
        /// </summary>
        public override void Draw(DrawContext context)
        {
            SmartSpriteBatch spriteBatch = context.SpriteBatch;
            Rectangle canvas = GetCanvas();
            Vector2 offset = context.DrawOffset;
            Vector2 scale = spriteBatch.Scale;
            Rectangle clip = new Rectangle((int)(offset.X * scale.X), (int)(offset.Y * scale.Y),
                                           (int)(canvas.Width * scale.X), (int)(canvas.Height * scale.Y));
            Rectangle previousClip = graphicsDevice.ScissorRectangle;

            spriteBatch.End();
            graphicsDevice.ScissorRectangle = Rectangle.Intersect(clip, graphicsDevice.Viewport.Bounds);
            spriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, ClipState);
            context.DrawOffset = offset - new Vector2(0f, GetScrollOffset());
            base.Draw(context);
            context.DrawOffset = offset;
            spriteBatch.End();
            graphicsDevice.ScissorRectangle = previousClip;
            spriteBatch.Begin();
        }
    }
}
