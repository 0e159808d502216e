/*
 * Defines the contact trigger used by AnimatedPlatform. Its single shared run item calls
 * OnActionRun, which writes newly found traits, effects, weapons and cards into the current
 * scene's right spawner. It then plays a sound and opens a StatsScreen in the shop context.
 */
using System;
using System.Collections.Generic;
using System.Linq; 
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using Base;
using PlatformBase;

public sealed class PlatformContactTrigger : HeroContactTrigger
{
    /// <summary>
    /// Because this field is static, one item is shared by every trigger and is built when the
    /// class is first used. The dynamic menu manager must already exist at that point.
    /// </summary>
    static private DescriptionMenuItem runAction = new DescriptionMenuItem(ServiceLocator.GetDynamicMenuManager(), "", null,
        new PlatformBase.MenuAction(OnActionRun),
        null);

    public PlatformContactTrigger(AnimatedPlatform decor, Gardener collider)
        : base(new IContactABRunItem[] { runAction }, typeof(AnimatedPlatform), decor, collider)
    {
    }

    static void OnActionRun(PlayerIndex? pIndex, IDescriptible descriptible, HeroBase hero)
    {
        // The hero must be a Gardener, or this cast throws.
        Gardener trigger =  (Gardener)hero;
        GardenLevel save = trigger.GetCurrentScene();
        SaveFound(save, trigger);

        MusicPlayer.Audio.PlaySoundEffect(60);

        ServiceLocator.GetDynamicMenuManager().ScreenManager.AddScreen(new StatsScreen(pIndex, trigger, MenuContext.Shop), pIndex);
    }

    static private void SaveFound(GardenLevel save, Gardener heroTrigger)
    {
        ItemContainer gs = save.GetRightSpawner();
        // Pending changes are applied before anything new is added.
        gs.ApplyPendingChanges();

        SaveFoundSectors(gs, heroTrigger);
        SaveFoundMaps(gs, heroTrigger);
        SaveFoundItem(gs, heroTrigger);
        SaveFoundTreasures(gs, heroTrigger);
        
    }

    static private void SaveFoundSectors(ItemContainer gs, Gardener heroTrigger)
    {
        // Adds every level above the stage level, up to and including the base speed level. Stage
        // 2 with base 5 adds 3, 4 and 5; if base is not above stage, nothing is added.
        for (int i = heroTrigger.GetStageLevel() + 1; i <= heroTrigger.GetBaseSpeedLevel(); i++)
        {
            gs.TryAddNewTrait(i);
        }
    }

    static private void SaveFoundMaps(ItemContainer gs, Gardener heroTrigger)
    {
        int Index = heroTrigger.GetInventory().GetCapacity();

        for (int i = 0; i < GameTuning.ThresholdLevels.Length;i++ )
        {
            // Offers every threshold above the inventory capacity. With capacity 10 and thresholds
            // 5, 15 and 20, it offers 15 and 20.
            if(GameTuning.ThresholdLevels[i] > Index)
            {
                gs.TryAddNewEffect(GameTuning.ThresholdLevels[i]);
            }
        }
    }

    static private void SaveFoundTreasures(ItemContainer gs, Gardener heroTrigger)
    {
        int sectorIndex = heroTrigger.GetMinCoinsForBonus();

        if (sectorIndex >= 2)
        {
            // Minute / 10 gives a value from 0 to 5, so at minute 37 the three cards use 3, 4 and
            // 5. sThird stays false for every card.
            int DayTime = (DateTime.Now.Minute/10);
            bool sThird = false;

            for( int i = 0; i < 3; i++  )
            {
                gs.TryAddCard(
                    GameUtilities.GenerateObject(sectorIndex, DayTime + i, 30, 81, sThird));
            }

            // Two more cards for the next zone are added only when this is not the last zone.
            if (sectorIndex < DungeonLevelManager.GetZoneCount() - 1)
            {
                for (int i = 0; i < 2; i++)
                {
                    gs.TryAddCard(
                        GameUtilities.GenerateObject(sectorIndex + 1, DayTime + i, 20, 60, sThird));
                }
            }
        }
    }

    static private void SaveFoundItem(ItemContainer gs, Gardener heroTrigger)
    {
        List<int> m_playerAlreadyFoundGameObj = new List<int>();

        // The inventory and the scene's left spawner both add their flags to one list, so an index
        // found in either one is skipped.
        heroTrigger.GetInventory().CollectItemFlags(ref m_playerAlreadyFoundGameObj);
        heroTrigger.GetCurrentScene().GetLeftSpawner().CollectItemFlags(ref m_playerAlreadyFoundGameObj);

        for (int i = 0; i < DungeonLevelManager.GetZoneInverted().Length; i++)
        {
            if (DungeonLevelManager.GetZoneInverted()[i])
            {
                if (m_playerAlreadyFoundGameObj.Contains(i) == false)
                {
                    int[] values = new int[9];
                    // Only entry 5 is set, offset by TierCount; the other eight entries stay zero.
                    values[5] = i + AppearanceGenerator.TierCount;
                    gs.TryAddWeaponFromTemplate(new AppearanceGenerator(values));
                }
            }
        }
    }

}
