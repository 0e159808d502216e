using Microsoft.Xna.Framework;

// Stand-in for the console marketplace behind trial mode (the store that sells the full game).
// There is no store here: the game is always a trial that was not bought, showing the offer
// changes nothing, and only a test's own call to SetPurchasedForTest may mark it bought.
public static class Marketplace
{
    static bool ms_purchased;

    /// <summary>
    /// Whether the game asks the real store instead of a simulated one; the answer is the same.
    /// </summary>
    public static bool UseRealMarketPlace;

    public static bool IsTrialMode
    {
        get { return !ms_purchased; }
    }

    /// <summary>
    /// The store's purchase offer: no purchase can be made here.
    /// </summary>
    public static void ShowOffer(PlayerIndex playerIndex)
    {
    }

    public static void SetPurchasedForTest(bool purchased)
    {
        ms_purchased = purchased;
    }
}
