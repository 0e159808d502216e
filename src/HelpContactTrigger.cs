/*
 * Validate action for help signs. During the Tuto_4_PreSafe help mode it puts a first-wave attack
 * card into the current scene's left spawner, but only if that spawner is empty. In every mode it
 * then plays a sound and opens the stats screen.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Base;
using PlatformBase;

public sealed partial class HelpContactTrigger : HeroContactTrigger
{
    private static DescriptionMenuItem validateMenuItem = new DescriptionMenuItem(ServiceLocator.GetDynamicMenuManager(), (string) "Valider", (string) null, new MenuAction(OnValidate), (MenuAction) null);
    
    private static void OnValidate(System.Nullable<Microsoft.Xna.Framework.PlayerIndex> playerIndex, Base.IDescriptible descriptibleParameter, PlatformBase.HeroBase heroBaseParameter) {

        // The hero must be a Gardener, or this cast throws.
        Gardener dungeon = (Gardener) heroBaseParameter;
        if(dungeon.GetHelpMode() == TreasureHunt.EHelpMode.Tuto_4_PreSafe)
        {
        
            GardenLevel level = dungeon.GetCurrentScene();

            ItemContainer container = level.GetLeftSpawner();
            
            // The card is added only when the spawner is empty, so repeating the action does not
            // stack cards.
            if(container.GetTotalCount() == 0)
            {
                AttackController card = new AttackController(new LevelThumbnail(new BytePair(2, 54), new BytePair(2, 54), new BytePair(1, 54), new BytePair(2, 100), GameTuning.FirstWaveSeed, GameTuning.FirstWave));
                container.TryAddCard(card);
            }
        }

        // The sound and the stats screen happen in every help mode, not only during the tutorial
        // step.
        MusicPlayer.Audio.PlaySoundEffect(62);

        ServiceLocator.GetDynamicMenuManager().ScreenManager.AddScreen(
            new StatsScreen(playerIndex, dungeon, MenuContext.Storage), 
            playerIndex);
    }
}
