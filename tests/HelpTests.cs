using System;
using System.IO;
using System.Linq;
using Base;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using TreasureHunt;
using Xunit;

/// <summary>
/// Help pages and tutorials as their triggers open them on a new game's hero, and the key hints
/// their pictures are named after.
/// </summary>
public class HelpTests : System.IDisposable
{
    public void Dispose()
    {
        ItemTests.ClearScreens();
    }

    // A hint page holds its entries back for 1.5 s; it counts the milliseconds part of each frame.
    static readonly GameTime Later = new GameTime(TimeSpan.Zero, TimeSpan.FromMilliseconds(999));

    sealed class Menu : MenuScreen
    {
        public Menu(MenuEntry entry) : base(new GridMenuLayouter(1, 0, 40, Vector2.Zero)) { MenuEntries.Add(entry); }
    }

    // The help screen is internal to the game: it is reached by its name.
    static readonly Type Help = typeof(StatsScreen).Assembly.GetType("HelpPagesScreen");

    static object Call(object screen, string name, params object[] args)
    {
        return Help.GetMethod(name).Invoke(screen, args);
    }

    static void Open(Gardener hero, EHelpMode mode)
    {
        Call(null, "OpenHelpScreen", GameStateManagementGame.screenManager, (PlayerIndex?)PlayerIndex.One, hero, mode);
    }

    static HelpStatus Status(Gardener hero)
    {
        return (HelpStatus)Call(null, "GetCompletionStatus", (object)hero.GetTileStates());
    }

    static GameScreen[] HelpScreens()
    {
        return GameStateManagementGame.screenManager.GetScreens().Where(s => s.GetType() == Help && !s.IsExiting).ToArray();
    }

    [Fact]
    public void ATutorialPagesForwardIgnoresCancelAndATipSwitchedOffStaysOffAlsoInTheSavedHero()
    {
        TestGame.Run(game =>
        {
            Gardener hero = ItemTests.NewGame(game);
            // The shop's first visit opens the shop tutorial over the stats screen.
            GameStateManagementGame.screenManager.AddScreen(new StatsScreen(PlayerIndex.One, hero, MenuContext.Shop), PlayerIndex.One);
            game.RunOneFrame();
            GameScreen page = HelpScreens().Single();
            Assert.Same(page, GameStateManagementGame.screenManager.GetScreens().Last());
            Assert.Equal((object)EHelpMode.Tuto_1_PreShop, Call(page, "GetHelpMode"));
            page.Update(Later, false, false);

            page.HandleInput(TestGame.Press(Keys.Escape));
            Assert.Single(HelpScreens());
            page.HandleInput(TestGame.Press(Keys.Enter));
            Assert.Equal((object)1, Call(page, "GetPageIndex"));
            // The tutorials (slots 0 to 10) are not counted and offer no switch-off.
            Assert.Equal(HelpFlag.NoShowMode, hero.GetTileStates()[(int)EHelpMode.Tuto_1_PreShop]);
            foreach (GameScreen screen in GameStateManagementGame.screenManager.GetScreens())
                GameStateManagementGame.screenManager.RemoveScreen(screen);

            // A tip's page has the switch-off entry beside "next".
            Open(hero, EHelpMode.Gem);
            page = HelpScreens().Single();
            page.Update(Later, false, false);
            page.Update(Later, false, false);
            page.HandleInput(TestGame.Press(Keys.Right));
            page.HandleInput(TestGame.Press(Keys.Enter));
            Assert.Empty(HelpScreens());
            Assert.Equal(HelpFlag.DisabledMode, hero.GetTileStates()[(int)EHelpMode.Gem]);
            Open(hero, EHelpMode.Gem);
            Assert.Empty(HelpScreens());

            // Saved and read back, as the slot keeps the hero.
            MemoryStream saved = new MemoryStream();
            hero.BinaryWrite(new BinaryWriter(saved));
            hero.GetTileStates()[(int)EHelpMode.Gem] = HelpFlag.EnabledMode;
            saved.Position = 0;
            hero.BinaryRead(new BinaryReader(saved));
            Open(hero, EHelpMode.Gem);
            Assert.Empty(HelpScreens());
        });
    }

    [Fact]
    public void AHintPageClosesOnCancelAndThePauseToggleSwitchesTheHintsOffAndOnAgain()
    {
        TestGame.Run(game =>
        {
            Gardener hero = ItemTests.NewGame(game);
            Open(hero, EHelpMode.Garden);
            GameScreen page = HelpScreens().Single();
            page.HandleInput(TestGame.Press(Keys.Escape));
            Assert.Empty(HelpScreens());
            Assert.Equal(HelpStatus.EnabledMode, Status(hero));

            // Some hints off: the toggle switches all of them off.
            hero.GetTileStates()[(int)EHelpMode.Garden] = HelpFlag.DisabledMode;
            Assert.Equal(HelpStatus.MixMode, Status(hero));
            ToggleMenuEntry toggle = new ToggleMenuEntry(game.Content.Load<Microsoft.Xna.Framework.Graphics.SpriteFont>("gui"), 22, hero);
            Menu pause = new Menu(toggle);
            pause.HandleInput(TestGame.Press(Keys.Enter));
            Assert.Equal(HelpStatus.DisabledMode, Status(hero));
            Assert.EndsWith(ToggleMenuEntry.OnLabel, toggle.Text);
            Open(hero, EHelpMode.Gem);
            Assert.Empty(HelpScreens());

            // Selected again, it switches them all on.
            pause.HandleInput(TestGame.Press(Keys.Enter));
            Assert.Equal(HelpStatus.EnabledMode, Status(hero));
            Assert.EndsWith(ToggleMenuEntry.OffLabel, toggle.Text);
            Open(hero, EHelpMode.Gem);
            Assert.Single(HelpScreens());
        });
    }

    [Fact]
    public void EveryHintNamesTheKeyOfItsSlotOrThePadButton()
    {
        ControlHints hints = new ControlHints();
        bool keyboard = InputState.ms_usingKeyboard;
        try
        {
            foreach (AssetId id in Enum.GetValues(typeof(AssetId)))
            {
                InputState.ms_usingKeyboard = true;
                Assert.Equal(KeyMappings.GetKeyName(KeyMappings.PrimaryKeys[(int)id]), hints.GetHint(id));
                InputState.ms_usingKeyboard = false;
                Assert.False(string.IsNullOrEmpty(hints.GetHint(id)));
            }
        }
        finally
        {
            InputState.ms_usingKeyboard = keyboard;
        }
        Assert.Equal(KeyMappings.GetKeyName(KeyMappings.PrimaryKeys[11]), hints.GetHint(AssetId.KeyUp));
    }
}
