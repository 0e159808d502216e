using Microsoft.Xna.Framework;

namespace Controls
{
    /// <summary>
    /// A control that holds other controls; it is as large as the area its children cover.
    /// </summary>
    public class PanelControl : Control
    {
        public void AddChild(Control child)
        {
            AttachChild(child);
        }

        public void RemoveChild(Control child)
        {
            DetachChild(child);
        }

        /// <summary>
        /// From the panel's origin to the farthest right and bottom edge of its children.
        /// </summary>
        public override Vector2 ComputeSize()
        {
            Vector2 size = Vector2.Zero;
            foreach (Control child in children)
                size = Vector2.Max(size, child.Position + child.Size);
            return size;
        }
    }
}
