using System;

namespace Controls
{
    /// <summary>
    /// Tells a list which item was added: its index in the list.
    /// </summary>
    public class ItemAddedEventArgs : EventArgs
    {
        public ItemAddedEventArgs(int index)
        {
            Index = index;
        }

        public int Index { get; private set; }
    }
}
