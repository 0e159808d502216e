using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Base
{
    /// <summary>
    /// Places the entries of a MenuScreen and tells how the selection moves between them.
    /// </summary>
    public interface IMenuEntriesLayouter
    {
        /// <summary>
        /// transitionOffset runs from 0 (shown) to 1 (hidden) and slides the entries in.
        /// </summary>
        void Layout(IList<MenuEntry> entries, float transitionOffset);

        /// <summary>
        /// The entry reached from selected by a step (-1/+1 in x or y), wrapping around.
        /// </summary>
        int Move(int selected, int count, int dx, int dy);
    }

    /// <summary>
    /// Entries in rows of the given column count, from an anchor, with fixed spacing.
    /// </summary>
    public class GridMenuLayouter : IMenuEntriesLayouter
    {
        int columns;
        int spacingX;
        int spacingY;
        Vector2 anchor;

        public GridMenuLayouter(int columns, int spacingX, int spacingY, Vector2 anchor)
        {
            this.columns = columns < 1 ? 1 : columns;
            this.spacingX = spacingX;
            this.spacingY = spacingY;
            this.anchor = anchor;
        }

        public void Layout(IList<MenuEntry> entries, float transitionOffset)
        {
            for (int i = 0; i < entries.Count; i++)
            {
                Vector2 position = anchor + new Vector2((i % columns) * spacingX, (i / columns) * spacingY);
                position.X -= transitionOffset * 256;
                entries[i].Position = position;
            }
        }

        public int Move(int selected, int count, int dx, int dy)
        {
            if (count == 0)
                return 0;
            int step = columns == 1 ? dx + dy : dx + dy * columns;
            return ((selected + step) % count + count) % count;
        }
    }

    /// <summary>
    /// Leaves every entry where it was put; the selection steps through them in order.
    /// </summary>
    public class NeutralMenuLayouter : IMenuEntriesLayouter
    {
        public void Layout(IList<MenuEntry> entries, float transitionOffset)
        {
        }

        public int Move(int selected, int count, int dx, int dy)
        {
            if (count == 0)
                return 0;
            return ((selected + dx + dy) % count + count) % count;
        }
    }
}
