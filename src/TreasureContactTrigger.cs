/*
 * Collects a treasure actor on hero contact. While the actor is visible, its own contact effect
 * runs, sound effect 55 plays and the actor is hidden, so later contacts do nothing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

using PlatformBase;

using TreasureHunt;

using Base;

public sealed class TreasureContactTrigger : HeroContactTrigger
{
    TexturedActor m_bonus;

    /// <summary>
    /// The base gets an empty item array, and the actor is kept so its visibility can be checked.
    /// </summary>
    public TreasureContactTrigger(TexturedActor bonus, Gardener hero)
        : base(new IContactABRunItem[0], typeof(TexturedActor), bonus, hero)
    {
        m_bonus = bonus;
    }

    /// <summary>
    /// A bonus is collected on touch, once: it is hidden afterwards.
    /// </summary>
    public override void OnContact(Hero hero)
    {
        if (m_bonus.Visible)
            BonusCollected(null, m_bonus, (HeroBase)hero);
    }

    private static void BonusCollected(PlayerIndex? controllingPlayer, IDescriptible descriptible, HeroBase hero)
    {
        TexturedActor bonus = (TexturedActor)descriptible;

        // The hero must be both a HeroBase and a Gardener, or these casts throw.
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
