using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Base;

namespace Controls
{
    /// <summary>
    /// A node of a control tree. Each control sits at its Position relative to its parent; it
    /// updates, handles input and draws its children after itself. Its size is computed on demand
    /// and kept until InvalidateAutoSize says it has changed.
    /// </summary>
    public class Control
    {
        protected List<Control> children = new List<Control>();
        Control parent;
        Vector2 autoSize;
        bool autoSizeValid;

        public Vector2 Position { get; set; }

        /// <summary>
        /// The computed size, kept until it is invalidated.
        /// </summary>
        internal Vector2 Size
        {
            get
            {
                if (!autoSizeValid)
                {
                    autoSize = ComputeSize();
                    autoSizeValid = true;
                }
                return autoSize;
            }
        }

        /// <summary>
        /// Begins the batch, draws the control and its children with their accumulated offsets,
        /// and ends the batch.
        /// </summary>
        public static void BatchDraw(Control control, GraphicsDevice graphicsDevice, SmartSpriteBatch spriteBatch, Vector2 offset, GameTime gameTime)
        {
            spriteBatch.Begin();
            control.Draw(new DrawContext(spriteBatch, offset + control.Position));
            spriteBatch.End();
        }

        /// <summary>
        /// The size of the control's content; a plain control has none.
        /// </summary>
        public virtual Vector2 ComputeSize()
        {
            return Vector2.Zero;
        }

        /// <summary>
        /// The size must be computed again, and so must the sizes of the parents holding it.
        /// </summary>
        public void InvalidateAutoSize()
        {
            autoSizeValid = false;
            if (parent != null)
                parent.InvalidateAutoSize();
        }

        protected void AttachChild(Control child)
        {
            children.Add(child);
            child.parent = this;
            InvalidateAutoSize();
        }

        protected void DetachChild(Control child)
        {
            if (children.Remove(child))
            {
                child.parent = null;
                InvalidateAutoSize();
            }
        }

        public virtual void Update(GameTime gameTime)
        {
            foreach (Control child in children)
                child.Update(gameTime);
        }

        public virtual void HandleInput(InputState input, PlayerIndex playerIndex)
        {
            foreach (Control child in children)
                child.HandleInput(input, playerIndex);
        }

        /// <summary>
        /// Draws the children, each at the context's offset plus its own position.
        /// </summary>
        public virtual void Draw(DrawContext context)
        {
            Vector2 offset = context.DrawOffset;
            foreach (Control child in children)
            {
                context.DrawOffset = offset + child.Position;
                child.Draw(context);
            }
            context.DrawOffset = offset;
        }
    }
}
