/*
 * Wraps a PlatformItem as a hero contact trigger with no menu entries. On contact the item is
 * fetched through its template's lookup, and that item's CanPlayerContact decides the outcome. If
 * contact is allowed, a sound plays, the item is queued for removal from the scene's spawn
 * manager, and its OnPlayerContact effect runs. Otherwise a different sound plays.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using PlatformBase;
using Base;

public sealed class TreasureTrigger : HeroContactTrigger
{
    PlatformItem m_item;

    public TreasureTrigger(PlatformItem item, Gardener gardener)
        : base(new IContactABRunItem[0], typeof(PlatformItem), item, gardener)
    {
        m_item = item;
    }

    /// <summary>
    /// An item is taken on touch, without a menu.
    /// </summary>
    public override void OnContact(Hero hero)
    {
        OnTreasureContact(null, m_item.GetItemTemplate(), (HeroBase)hero);
    }

    static void OnTreasureContact(PlayerIndex? playerIndex, ILookupProvider lookup, HeroBase hero)
    {
        // The hero must be a Gardener or the cast throws.
        Gardener gardener = (Gardener)hero;
        PlatformItem item = lookup.GetItem();

        if (item.CanPlayerContact(gardener))
        {
            MusicPlayer.Audio.PlaySoundEffect(66);
            SpawnManager spawnManager = gardener.GetCurrentScene().GetAiController();
            spawnManager.QueueForRemoval(item);
            item.OnPlayerContact(gardener);
        }
        else
        {
            MusicPlayer.Audio.PlaySoundEffect(68);
        }
    }
}
