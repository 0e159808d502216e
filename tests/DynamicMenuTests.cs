/*
 * Drives the contact menus through DynamicMenuManager without a game. Each frame, triggers touched
 * between EnterFrame and EndFrame offer their menus, and HandleInput then runs the shown menu's
 * action on a new key press. The actions are recording delegates, so each test counts the calls
 * and checks the player, object and hero each one got. Input is built by hand for the first
 * player's keyboard only. A save-slot style menu is driven directly, and a small rewards manager
 * checks that a reward is processed once.
 */
using System.Collections.Generic;
using Base;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using PlatformBase;
using Xunit;

public class DynamicMenuTests
{
    // An object the hero can touch, described by a menu.
    sealed class Sign : Movable, IDescriptible
    {
        /// <summary>
        /// This is the object passed to the trigger and compared by reference in the runs. Its
        /// description members return an empty ThemeAssets or null, which nothing here draws.
        /// </summary>
        public Sign() : base(null, (string)null) { }
        public void DrawSpecificDetails(ref Vector2 position, SpriteBatch spriteBatch, SpriteFont font) { }
        public IObjectDescription GetGenericDescription() { return new ThemeAssets(); }
        public Texture2D GetThumbnailBackground() { return null; }
        public Texture2D GetThumbnail() { return null; }
        public int GetLayer() { return Layer; }
    }

    /// <summary>
    /// One recorded call of a menu action, holding the three arguments the MenuAction received.
    /// </summary>
    sealed class Run
    {
        public PlayerIndex? Player;
        public IDescriptible Target;
        public HeroBase Hero;
    }

    /// <summary>
    /// Each call appends a Run, so the list's length is the number of runs and each entry shows
    /// what the action was given.
    /// </summary>
    static MenuAction Record(List<Run> runs)
    {
        return (player, target, hero) => runs.Add(new Run { Player = player, Target = target, Hero = hero });
    }

    /// <summary>
    /// Only index 0, the first player's, is filled; a fresh press is a key down now and up in the
    /// state before.
    /// </summary>
    static InputState Keys(KeyboardState now, KeyboardState before)
    {
        InputState input = new InputState();
        input.CurrentKeyboardStates[0] = now;
        input.LastKeyboardStates[0] = before;
        return input;
    }

    static InputState Press(Keys key)
    {
        return Keys(new KeyboardState(key), new KeyboardState());
    }

    // The hero, with the completion values the game registers at its start.
    static Hero NewHero()
    {
        PlatformanceBase.PlatformanceCompletionEnum.m_Creator = new CompletionEnumCreator();
        return new Hero(null, null, null);
    }

    /// <summary>
    /// Offers last one frame: only the triggers touched between EnterFrame and EndFrame stay
    /// offered, each reporting contact with its own hero.
    /// </summary>
    static void Frame(DynamicMenuManager manager, params HeroContactTrigger[] touched)
    {
        manager.EnterFrame();
        foreach (HeroContactTrigger trigger in touched)
            trigger.OnContact(trigger.Hero);
        manager.EndFrame(new GameTime());
    }

    [Fact]
    public void MenuOfferedThisFrameRunsOnANewPressOfItsKeyWithItsObjectAndHero()
    {
        DynamicMenuManager manager = new DynamicMenuManager(null, null, null);
        List<Run> runs = new List<Run>();
        DescriptionMenuItem menu = new DescriptionMenuItem(manager, "1", null, Record(runs), null);
        Sign sign = new Sign();
        Hero hero = NewHero();
        HeroContactTrigger trigger = new HeroContactTrigger(new IContactABRunItem[] { menu }, typeof(Sign), sign, hero);

        Frame(manager, trigger);
        // The key of slot 8 does not run this action; the key of slot 5 does, once.
        manager.HandleInput(PlayerIndex.One, Press(KeyMappings.PrimaryKeys[8]));
        Assert.Empty(runs);
        manager.HandleInput(PlayerIndex.One, Press(KeyMappings.PrimaryKeys[5]));
        Assert.Single(runs);
        Assert.Same(sign, runs[0].Target);
        Assert.Same(hero, runs[0].Hero);
        Assert.Equal(PlayerIndex.One, runs[0].Player);

        // A key held down since the frame before does not run it again.
        KeyboardState held = new KeyboardState(KeyMappings.PrimaryKeys[5]);
        // The offer is renewed first, so the held key alone keeps the action from running again.
        Frame(manager, trigger);
        manager.HandleInput(PlayerIndex.One, Keys(held, held));
        Assert.Single(runs);
    }

    [Fact]
    public void OfferNotRenewedIsGoneNextFrameAndClosedMenusStayHidden()
    {
        DynamicMenuManager manager = new DynamicMenuManager(null, null, null);
        List<Run> runs = new List<Run>();
        DescriptionMenuItem menu = new DescriptionMenuItem(manager, "1", null, Record(runs), null);
        HeroContactTrigger trigger = new HeroContactTrigger(new IContactABRunItem[] { menu }, typeof(Sign), new Sign(), NewHero());

        Frame(manager, trigger);
        // A frame with no contact drops the offer, so the press finds no menu.
        Frame(manager);
        manager.HandleInput(PlayerIndex.One, Press(KeyMappings.PrimaryKeys[5]));
        Assert.Empty(runs);

        Frame(manager, trigger);
        // The offer is fresh, yet after CloseMenus the press still runs nothing.
        manager.CloseMenus();
        manager.HandleInput(PlayerIndex.One, Press(KeyMappings.PrimaryKeys[5]));
        Assert.Empty(runs);
    }

    [Fact]
    public void OfTheMenusOfferedTheOneWithAnActionIsShownAndKeptWhileItIsOffered()
    {
        DynamicMenuManager manager = new DynamicMenuManager(null, null, null);
        List<Run> first = new List<Run>();
        List<Run> second = new List<Run>();
        // As a shop offers its plain description first and its action second.
        DescriptionMenuItem info = new DescriptionMenuItem(manager, null, null, null, null);
        DescriptionMenuItem shop = new DescriptionMenuItem(manager, "1", null, Record(first), null);
        DescriptionMenuItem other = new DescriptionMenuItem(manager, "2", null, Record(second), null);
        Hero hero = NewHero();
        HeroContactTrigger shopTrigger = new HeroContactTrigger(new IContactABRunItem[] { info, shop }, typeof(Sign), new Sign(), hero);
        HeroContactTrigger otherTrigger = new HeroContactTrigger(new IContactABRunItem[] { other }, typeof(Sign), new Sign(), hero);

        // Offered alone first, the shop's action menu is the one shown. In the next frame the
        // other trigger touches first, but the shop's menu is kept and runs.
        Frame(manager, shopTrigger);
        Frame(manager, otherTrigger, shopTrigger);
        manager.HandleInput(PlayerIndex.One, Press(KeyMappings.PrimaryKeys[5]));
        Assert.Single(first);
        Assert.Empty(second);
    }

    [Fact]
    public void SaveSlotStyleMenuRunsItsFirstActionOnTheAKeyAndItsSecondOnY()
    {
        DynamicMenuManager manager = new DynamicMenuManager(null, null, null);
        List<Run> play = new List<Run>();
        List<Run> delete = new List<Run>();
        SecondaryMenuItem menu = new SecondaryMenuItem(manager, "1", "2", Record(play), Record(delete));
        Sign slot = new Sign();
        // With no trigger the object is set by hand, and the actions get a null hero.
        menu.Object = slot;

        // Slot 19's key runs the first action and slot 18's runs the second.
        menu.HandleInput(PlayerIndex.One, Press(KeyMappings.PrimaryKeys[19]));
        Assert.Single(play);
        Assert.Empty(delete);
        menu.HandleInput(PlayerIndex.One, Press(KeyMappings.PrimaryKeys[18]));
        Assert.Single(delete);
        Assert.Same(slot, delete[0].Target);
        Assert.Null(delete[0].Hero);
    }

    sealed class Rewards : BaseRewardsManager
    {
        public override void Initialize(ScreenManager screenManager, Microsoft.Xna.Framework.Content.ContentManager content)
        {
            ms_rewardsArray = new[] { new BaseRewardItem("1"), new BaseRewardItem("2") };
            base.Initialize(screenManager, content);
        }
    }

    [Fact]
    public void RewardIsProcessedOnceAndAnUnknownOneNever()
    {
        Rewards rewards = new Rewards();
        rewards.Initialize(null, null);
        Assert.True(rewards.ProcessReward(1));
        Assert.False(rewards.ProcessReward(1));
        // Id 2 returns false though it was never processed: with the two rewards installed, it is
        // not a known id.
        Assert.False(rewards.ProcessReward(2));
    }
}
