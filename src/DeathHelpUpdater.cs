#region File Description
//-----------------------

#endregion

#region Defines
#endregion

#region Using Directives
using Base;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using PlatformBase;
using TreasureHunt;
#endregion

/// <summary>
///  Hands control back to the gardener once the death animation has looped.
/// </summary>
public sealed class DeathHelpUpdater : LinearTextureUpdater
{
    /// <summary>
    /// Drawable swapped in for the hero during death. OnLoop acts only while it is visible, and
    /// OnLoop hides it, so later loops do nothing until other code shows it again.
    /// </summary>
    private Drawable m_lavaLad;
    private Gardener m_hero;

    public DeathHelpUpdater(ContentManager contentManager, string[] files, int permanentFrame, uint frameIDstop, Drawable aLavaLad, Gardener hero) :
        base(contentManager, files, permanentFrame, frameIDstop)
    {
        m_lavaLad = aLavaLad; m_hero = hero;
    }

    /// <summary>
    /// Loop hook of LinearTextureUpdater. It turns the hero's gravity on, respawns the hero as a
    /// non-ghost, cuts the coin count, swaps the lava drawable back to the hero and sets the Death
    /// help mode.
    /// </summary>
    public override void OnLoop()
    {
        if (m_lavaLad.Visible)
        {
            // Turn on hero gravity...
            var gravityPositionUpdater = m_hero.PositionUpdater as GravityPositionUpdater;
            if (gravityPositionUpdater.IsActive == false) gravityPositionUpdater.IsActive = true;
            // Hero...
            bool isGhost = false;
            // Straight after the respawn, coins are scaled by (1 - GameTuning.Tolerance) and
            // truncated. For example, a tolerance of 0.25 turns 10 coins into 7 (7.5 cut down to
            // 7).
            m_hero.RespawnAt(isGhost);
            // Coins...
            m_hero.SetCoins((int)((1f - GameTuning.Tolerance) * m_hero.GetCoins()));
            // Replace LavaLad with Hero...
            m_lavaLad.Visible = false;
            m_hero.Visible = true;
            // Help...
            GameplayScreen.ms_displayGardenHelp = EHelpMode.Death;
        }
    }
    /// <summary>
    /// Returns the lava drawable that OnLoop watches and hides.
    /// </summary>
    public Drawable GetTargetDrawable()
    {
        return m_lavaLad;
    }
}
