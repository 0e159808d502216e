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

    static readonly GameTime Later = new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(2));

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
    public void ATutorialPagesForwardIgnoresCancelAndOnceSwitchedOffStaysOffAlsoInTheSavedHero()
    {
        TestGame.Run(game =>
        {
            Gardener hero = ItemTests.NewGame(game);
            // The shop's first visit opens the shop tutorial over the stats screen.
            GameStateManagementGame.screenManager.AddScreen(new StatsScreen(PlayerIndex.One, hero, MenuContext.Shop), PlayerIndex.One);
            game.RunOneFrame();
            GameScreen page = HelpScreens().Single();
            Assert.Equal((object)EHelpMode.Tuto_1_PreShop, Call(page, "GetHelpMode"));
            page.Update(Later, false, false);

            page.HandleInput(TestGame.Press(Keys.Escape));
            Assert.Single(HelpScreens());
            page.HandleInput(TestGame.Press(Keys.Enter));
            Assert.Equal((object)1, Call(page, "GetPageIndex"));

            // The entry beside "next" switches this tutorial off.
            page.HandleInput(TestGame.Press(Keys.Right));
            page.HandleInput(TestGame.Press(Keys.Enter));
            Assert.Empty(HelpScreens());
            Assert.Equal(HelpFlag.DisabledMode, hero.GetTileStates()[(int)EHelpMode.Tuto_1_PreShop]);
            Open(hero, EHelpMode.Tuto_1_PreShop);
            Assert.Empty(HelpScreens());

            // Saved and read back, as the slot keeps the hero.
            foreach (GameScreen screen in GameStateManagementGame.screenManager.GetScreens().OfType<StatsScreen>())
                GameStateManagementGame.screenManager.RemoveScreen(screen);
            MemoryStream saved = new MemoryStream();
            hero.BinaryWrite(new BinaryWriter(saved));
            hero.GetTileStates()[(int)EHelpMode.Tuto_1_PreShop] = HelpFlag.EnabledMode;
            saved.Position = 0;
            hero.BinaryRead(new BinaryReader(saved));
            Open(hero, EHelpMode.Tuto_1_PreShop);
            Assert.Empty(HelpScreens());
        });
    }

    [Fact]
    public void AHintPageClosesOnCancelAndThePauseToggleTurnsAllHintsOffWhenSomeAreOff()
    {
        TestGame.Run(game =>
        {
            Gardener hero = ItemTests.NewGame(game);
            Open(hero, EHelpMode.Garden);
            GameScreen page = HelpScreens().Single();
            page.HandleInput(TestGame.Press(Keys.Escape));
            Assert.Empty(HelpScreens());
            Assert.Equal(HelpStatus.On, Status(hero));

            hero.GetTileStates()[(int)EHelpMode.Garden] = HelpFlag.DisabledMode;
            Assert.Equal(HelpStatus.Pending, Status(hero));
            ToggleMenuEntry toggle = new ToggleMenuEntry(game.Content.Load<Microsoft.Xna.Framework.Graphics.SpriteFont>("gui"), 22, hero);
            new Menu(toggle).HandleInput(TestGame.Press(Keys.Enter));
            Assert.Equal(HelpStatus.Off, Status(hero));
            Assert.EndsWith(ToggleMenuEntry.OffLabel, toggle.Text);
            Open(hero, EHelpMode.Gem);
            Assert.Empty(HelpScreens());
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
