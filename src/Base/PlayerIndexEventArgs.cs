/*
 * Carries the PlayerIndex given at construction; only a getter exposes it, so handlers cannot
 * change it.
 */
using System;
using Microsoft.Xna.Framework;

namespace Base
{
    /// <summary>
    /// Tells which player raised an event.
    /// </summary>
    public class PlayerIndexEventArgs : EventArgs
    {
        PlayerIndex playerIndex;

        public PlayerIndexEventArgs(PlayerIndex playerIndex)
        {
            this.playerIndex = playerIndex;
        }

        public PlayerIndex PlayerIndex
        {
            get { return playerIndex; }
        }
    }
}
