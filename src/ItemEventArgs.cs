/*
 * Event arguments that carry the ItemContainer an item event is about.
 */
using System;
using Microsoft.Xna.Framework;

public sealed class ItemEventArgs : EventArgs
{
    public ItemContainer Item;
    public ItemEventArgs(ItemContainer item)
    {
        this.Item = item;
    }
}
