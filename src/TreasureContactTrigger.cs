using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

using PlatformBase;

using TreasureHunt;

using Base;

public sealed class TreasureContactTrigger : HeroContactTrigger
{
    /// <summary>
    /// The descriptible must be a TexturedActor and the hero a Gardener, or these casts throw.
    /// Hiding the bonus only after the contact and the sound plays everything first.
    /// </summary>
    private static void BonusCollected(PlayerIndex? controllingPlayer, IDescriptible descriptible, HeroBase hero)
    {
        TexturedActor bonus = (TexturedActor)descriptible;

        bonus.OnHeroContact((Gardener)hero);

        MusicPlayer.Audio.PlaySoundEffect(55);

        bonus.Visible = false;
    }

    private sealed class ContactContext
    {
        public IDescriptible target;
        public Gardener hero;
    }
}
