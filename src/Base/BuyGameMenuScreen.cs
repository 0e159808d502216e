using Microsoft.Xna.Framework;

namespace Base
{
    /// <summary>
    /// A menu that can send the player to the marketplace to buy the full game.
    /// </summary>
    public abstract class BuyGameMenuScreen : MenuScreen
    {
        protected BuyGameMenuScreen(IMenuEntriesLayouter layouter)
            : base(layouter)
        {
        }

        /// <summary>
        /// Opens the marketplace offer; whether the game is then bought is the marketplace's
        /// answer, read through GameStateManagementGame.IsTrialMode.
        /// </summary>
        public void BuyGame(PlayerIndex playerIndex)
        {
            Marketplace.ShowOffer(playerIndex);
        }
    }
}
