/*
 * Status screen for an expired trial. After a 2000 ms timer it pushes a TrialUpgradeScreen popup,
 * which writes the buy-or-close decision back through SetExitState. Update reads that shared
 * status every frame and exits once it is Buy or Close.
 */
using Microsoft.Xna.Framework;

using Base;
using PlatformanceBase;

public sealed class TrialExpiryScreen : HeroStatusScreen
{
    BuyOrCloseScreenStatus m_BuyOrCloseScreenStatus = BuyOrCloseScreenStatus.None;
    /// <summary>
    /// Set once the popup is pushed and never cleared, so the timer stops and only one popup
    /// appears.
    /// </summary>
    bool m_isExitingDueToaBuy = false;
    TimerClock m_screenTimer;


    public TrialExpiryScreen(Difficulty difficulty, Hero hero) : base(difficulty, hero)
    {
        m_screenTimer = new TimerClock(2000);// 2 secondes avant de proposer l'achat
    }

    /*****************************************************************************/
    /*****************************************************************************/
    /*****************************************************************************/

    public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
    {
        base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

        // Buy and Close both just exit; the status stays readable through GetExitState.
        if (m_BuyOrCloseScreenStatus == BuyOrCloseScreenStatus.Close)
        {
            ExitScreen();
        }
        else if (m_BuyOrCloseScreenStatus == BuyOrCloseScreenStatus.Buy)
        {
            ExitScreen();
        }

        if (m_isExitingDueToaBuy == false)
        {
            // Frame time is truncated to whole milliseconds before it reaches the timer.
            m_screenTimer.UpdateClock((int)gameTime.ElapsedGameTime.TotalMilliseconds);
            if (m_screenTimer.CheckEnded() == true)
            {
                m_isExitingDueToaBuy = true;

                // One-column grid for the popup. The popup gets this screen so it can report the
                // decision back.
                IMenuEntriesLayouter menuEntriesLayouter = new GridMenuLayouter(1, 100, 555, new Vector2(64f, 86.4f));
                GameScreen popupScreen = new TrialUpgradeScreen(this, menuEntriesLayouter);

                ScreenManager.AddScreen(popupScreen, ControllingPlayer);
            }
        }

    }

    /*****************************************************************************/
    /*****************************************************************************/
    /*****************************************************************************/

    public BuyOrCloseScreenStatus GetExitState()
    {
        return m_BuyOrCloseScreenStatus;
    }

    public void SetExitState(BuyOrCloseScreenStatus status)
    {
        m_BuyOrCloseScreenStatus = status;
    }
}
