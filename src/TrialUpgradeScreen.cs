/*
 * Two-choice popup shown over TrialExpiryScreen. Closing or cancelling sets Close on that screen
 * and exits at once. Buying calls BuyGame and leaves the outcome to the next Update, which checks
 * trial mode to choose between Buy and Close. The parent then exits on its own next Update.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using Base;

sealed class TrialUpgradeScreen : BuyGameMenuScreen
{
    TrialExpiryScreen m_buyOrCloseScreen;
    /// <summary>
    /// Set by the buy handler and cleared in Update, so the trial check runs once per selection.
    /// </summary>
    bool m_BuyItem = false;

    public TrialUpgradeScreen(TrialExpiryScreen screen, IMenuEntriesLayouter menuEntriesLayouter)
        : base( menuEntriesLayouter)
    {
        m_buyOrCloseScreen = screen;
    }

    /*****************************************************************************/
    /*****************************************************************************/
    /*****************************************************************************/

    public override void LoadContent()
    {
        base.LoadContent();

        MenuEntryText BuyItem = new MenuEntryText("Can't Wait !", Content.Load<SpriteFont>(@"Fonts\GameFont"), 22);
        MenuEntryText CloseItem = new MenuEntryText("Open a new window", Content.Load<SpriteFont>(@"Fonts\GameFont"), 22);

        BuyItem.Selected += BuyItemSelected;
        CloseItem.Selected += CloseSelected;

        MenuEntries.Add(BuyItem);
        MenuEntries.Add(CloseItem);
    }

    void BuyItemSelected(object sender, PlayerIndexEventArgs e)
    {
        m_BuyItem = true;
        // The trial status is examined in Update on a later frame, not inside this handler.
        BuyGame(e.PlayerIndex);
    }

    void CloseSelected(object sender, PlayerIndexEventArgs e)
    {
        m_buyOrCloseScreen.SetExitState(BuyOrCloseScreenStatus.Close);
        ExitScreen();
    }

    /*****************************************************************************/
    /*****************************************************************************/
    /*****************************************************************************/

    protected override void OnCancel(PlayerIndex playerIndex)
    {
        m_buyOrCloseScreen.SetExitState(BuyOrCloseScreenStatus.Close);
        ExitScreen();
    }

    /*****************************************************************************/
    /*****************************************************************************/
    /*****************************************************************************/

    public override void Draw(GameTime gameTime)
    {
        base.Draw(gameTime);
    }

    public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
    {
        base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

        if (m_BuyItem == true)
        {
            m_BuyItem = false;

            // Outside trial mode the purchase counts as done: the parent gets Buy and the game is
            // notified that trial mode ended. Otherwise the parent gets Close.
            if (GameStateManagementGame.IsTrialMode() == false)
            {
                m_buyOrCloseScreen.SetExitState(BuyOrCloseScreenStatus.Buy);
                GameStateManagementGame.OnExitingTrialMode(ScreenManager.Game);
            }
            else
            {
                m_buyOrCloseScreen.SetExitState(BuyOrCloseScreenStatus.Close);
            }

            ExitScreen();
        }
    }

}
