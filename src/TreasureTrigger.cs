using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using PlatformBase;
using Base;

public sealed class TreasureTrigger : HeroContactTrigger
{
    /// <summary>
    /// On contact the item is queued for removal before its effect runs, and a different sound
    /// plays when contact is refused.
    /// </summary>
    static void OnTreasureContact(PlayerIndex? playerIndex, ILookupProvider lookup, HeroBase hero)
    {
        // Hero must be a Gardener or the cast throws.
        Gardener gardener = (Gardener)hero;
        PlatformItem item = lookup.GetItem();

        if (item.CanPlayerContact(gardener))
        {
            MusicPlayer.Audio.PlaySoundEffect(66);
            SpawnManager spawnManager = gardener.GetCurrentScene().GetSpawnManager();
            spawnManager.QueueForRemoval(item);
            item.OnPlayerContact(gardener);
        }
        else
        {
            MusicPlayer.Audio.PlaySoundEffect(68);
        }
    }
}
