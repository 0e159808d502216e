/*
 * Screen that shows an item panel built from the hero's inventory and, on the Storage or Shop
 * side, a second panel built from the current level's left or right spawner. It also shows a
 * detail menu for the focused selection, a skill menu for the active item, a save-session menu, a
 * coin readout and, on the Inventory side, a column of play statistics. LoadContent loads the
 * fonts before BuildMenus, because the panels take MenuFont. HandleInput routes input to whichever
 * panel has focus, and left/right input moves focus between the panels. Focus changes and rebuilds
 * refresh the detail menu. A static ExitRequested flag is checked in Update, which closes the
 * screen and clears the flag.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Base;
using Controls;
using PlatformBase;

/// <summary>
/// the stats screen showing the gardener's items, the level's spawners and the play statistics
/// </summary>
public sealed partial class StatsScreen : GameScreen
{
    #region variables

    /// <summary>
    /// Anchor of the inventory panel (CurrentMenu), 12 units past the playfield width at panel
    /// height.
    /// </summary>
    Vector2 PokopolyScreenButtonPosition = new Vector2(
        GameTuning.PlayfieldWidth + 12f,
        GameTuning.PanelHeight
        );

    /// <summary>
    /// Anchor of the spawner panel (OtherMenu), used only on the Storage and Shop sides.
    /// </summary>
    Vector2 PokopolyScreenBonusButtonPosition = new Vector2(
        GameTuning.TileSize + 20f,
        GameTuning.PanelHeight
        );

    /// <summary>
    /// Position given to the detail menu each time RefreshItemMenu rebuilds it.
    /// </summary>
    Vector2 PokopolyScreenActiveBonusesButtonPosition = new Vector2(
        GameTuning.TileSize,
        GameTuning.PanelTop
        );

    Vector2 SkillMenuPosition = new Vector2(
        GameTuning.PlayfieldWidth + 80f,
        GameTuning.PanelTop + 60f
        );

    /// <summary>
    /// Position of the save-session menu built in RefreshTrainerMenu.
    /// </summary>
    Vector2 TrainerMenuPosition = new Vector2(
        GameTuning.PlayfieldWidth - 15f,
        GameTuning.PanelTop + 35f
        );

    /// <summary>
    /// Top of the statistics column; DrawHeroNPCInfo moves each following line down from here.
    /// </summary>
    Vector2 StatsTextPosition = new Vector2(
        GameTuning.TileSize + 30f,
        GameTuning.PanelHeight - 33f
        );

    SpriteFont InfoFont;
    SpriteFont MenuFont;
    SpriteFont MovesLeftFont;

    //Menu Controls
    
    GamePadState gamePadState;
    /// <summary>
    /// Keyboard state from the previous HandleInput call, kept to detect a release of key 7.
    /// </summary>
    KeyboardState KeyState;

    /// <summary>
    /// Static, so a value set by one screen's constructor stays for later screens; BuildMenus reads
    /// .Value for every panel.
    /// </summary>
    public static PlayerIndex? DefaultPlayer = PlayerIndex.One;
    public static bool ExitRequested = false;

    private Gardener Hero;
    private GardenLevel CurrentLevel;

    private MenuItemPanel CurrentMenu;
    private MenuItemPanel OtherMenu;

    private MenuContext currentChosenMenu;
    /// <summary>
    /// Which panel receives input. It is not assigned in the constructor, so it starts at
    /// MenuContext's default until EyeUpdateIdealDisplayValue changes it.
    /// </summary>
    private MenuContext FocusedMenu;

    DynamicMenu PokopolyScreenMovesMenu;
    DynamicMenu ActiveStatsMenu;
    DynamicMenu PokopolyScreenBonusMenu;

    GameHud Hud;

    Texture2D Background;

    int FloorTileCount;

    /// <summary>
    /// Passed unchanged to every MenuItemPanel this screen builds, together with
    /// DescriptionIndexAdjustement.
    /// </summary>
    private static float NewItemDescriptionOffsetX   = 0.5f;
    private static int DescriptionIndexAdjustement   = 30;

    /// <summary>
    /// Primary holds the left spawner's count on the Storage side; Secondary always holds the hero
    /// inventory's count.
    /// </summary>
    public static Vector2 PrimaryStatsPosition       = new Vector2(542f, 50f);
    public static Vector2 SecondaryStatsPosition     = new Vector2(1054f, 50f);

    Color BackgroundColor = new Color(34, 34, 13);
    
    SamplerState BackgroundSamplerState = new SamplerState();

    /// <summary>
    /// Constructor.
    /// </summary>
    public StatsScreen(PlayerIndex? controllingPlayer, Gardener hero, MenuContext _currentChosenMenu)
        :base()
    {
        // A null player keeps whatever DefaultPlayer already held.
        if (controllingPlayer != null)
            DefaultPlayer = controllingPlayer;

        Hero = hero;

        currentChosenMenu = _currentChosenMenu;

        // Captured once; both spawner panels and the Storage count read from this level.
        CurrentLevel = hero.GetCurrentScene();
        
        // Zero times make the screen appear and leave without a transition.
        TransitionOnTime    = TimeSpan.FromSeconds(0);
        TransitionOffTime   = TimeSpan.FromSeconds(0);

        FloorTileCount                      = DungeonLevelManager.CountFloorTiles();

        // Once this flag is set, HandleInput drops any frame in which key 7 is confirmed.
        HelpPagesScreen.tutorialExited = true;
    }

    /// <summary>
    /// Has the EventHandler signature but is called here with nulls. It looks up the focused
    /// panel's selection. With no selection, the detail menu is cleared, so Draw and HandleInput
    /// skip it. Otherwise the provider is switched to the selected index and a menu is built from
    /// it.
    /// </summary>
    public void RefreshItemMenu(Object sender, EventArgs e)
    {
        IMenuProvider temporaryMenu = null;
        int tempIndex = -1;

        findTempBonusObject(ref temporaryMenu, ref tempIndex);

        if (temporaryMenu == null)
        {
            PokopolyScreenMovesMenu = null;
            return;
        }

        temporaryMenu.SetMode(tempIndex);
        PokopolyScreenMovesMenu = temporaryMenu.CreateMenu(Hero, currentChosenMenu, FocusedMenu);

        // These casts throw InvalidCastException if the provider is not IDescriptible or the hero
        // is not a HeroBase.
        PokopolyScreenMovesMenu.Object = (IDescriptible)temporaryMenu;
        PokopolyScreenMovesMenu.Hero = (HeroBase)Hero;
        PokopolyScreenMovesMenu.Position = PokopolyScreenActiveBonusesButtonPosition;
    }

    public void RefreshSkillMenu(object sender, EventArgs e)
    {
        // Builds the menu from the active item's sequence in the Other context for both arguments,
        // then rebuilds the save-session menu as well.
        ActiveStatsMenu = ((IMenuProvider)Hero.GetActiveItem().GetSequence()).CreateMenu(Hero, MenuContext.Other, MenuContext.Other);

        ActiveStatsMenu.Object = (IDescriptible)Hero.GetActiveItem().GetSequence();
        ActiveStatsMenu.Hero = (HeroBase)Hero;
        ActiveStatsMenu.Position = SkillMenuPosition;

        RefreshTrainerMenu(null, null);
    }

    public void RefreshTrainerMenu(object sender, EventArgs e)
    {
        // Saves before reading the session, so every refresh of this menu, including each one from
        // BuildMenus, also writes a save.
        Hero.SaveGame();

        PokopolyScreenBonusMenu = Gardener.GetSaveSession().CreateMenu(Hero, MenuContext.Other, MenuContext.Other);

        PokopolyScreenBonusMenu.Object = (IDescriptible)Gardener.GetSaveSession();
        PokopolyScreenBonusMenu.Hero = (HeroBase)Hero;
        PokopolyScreenBonusMenu.Position = TrainerMenuPosition;
    }

    /// <summary>
    /// Inventory focus reads the inventory panel and Storage or Shop focus reads the spawner panel.
    /// Any other focus leaves both refs as the caller set them (null and -1 in RefreshItemMenu),
    /// which counts as no selection.
    /// </summary>
    void findTempBonusObject(ref IMenuProvider tempMenu, ref int tempIndex)
    {
        switch (FocusedMenu)
        {
            default:
                return;
            case MenuContext.Inventory:
                tempMenu = CurrentMenu.GetSelectedItem(ref tempIndex);
                return;
            case MenuContext.Storage:
            case MenuContext.Shop:
                tempMenu = OtherMenu.GetSelectedItem(ref tempIndex);
                return;
        }
    }

    /// <summary>
    /// Loads graphics content for this screen and builds its menus.
    /// </summary>
    public override void LoadContent()
    {
        base.LoadContent();

        // Background texture is chosen by side, and Inventory and Shop share the guide image.
        switch (currentChosenMenu)
        {
            case MenuContext.Inventory:
                Background = Content.Load<Texture2D>(@"Background/backgroundGuide");
            break;
            case MenuContext.Storage:
                Background = Content.Load<Texture2D>(@"Background/backgroundAbilities");
            break;
            case MenuContext.Shop:
                Background = Content.Load<Texture2D>(@"Background/backgroundGuide");
            break;
        }

        InfoFont        = Content.Load<SpriteFont>(@"Fonts/GameText");
        MenuFont        = Content.Load<SpriteFont>(@"Fonts/MenuText");
        MovesLeftFont   = Content.Load<SpriteFont>(@"Fonts/MovesLeftFont");

        // Menus come after the fonts because panels take MenuFont. The hud and the help check
        // follow once the menus exist.
        BuildMenus(Hero.GetInventory());

        Hud = new GameHud(this, Hero);
        Hud.LoadContent();

        HelpPagesScreen.TryShowHelpFor(ScreenManager, ControllingPlayer, Hero, GetSide());
    }

    public override void UnloadContent()
    {
        // Handlers are detached before content is released.
        Cleanup();
        base.UnloadContent();
        Content.Unload();
    }

    #endregion

    #region Update and Draw

    /// <summary>
    /// Updates the stats screen, its menus and the hud.
    /// </summary>
    public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                   bool coveredByOtherScreen)
    {
        // Handled before any menu update and cleared at once, so one request closes the screen
        // once.
        if (ExitRequested) {
            ExitScreen();
            ExitRequested = false;
        }

        CurrentMenu.Update(gameTime);

        // Only the Storage and Shop sides build this panel in BuildMenus.
        if(OtherMenu != null)
            OtherMenu.Update(gameTime);
        
        base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

        Hud.Update(gameTime);
    }

    /// <summary>
    /// Lets the user move in the menu.
    /// </summary>
    public override void HandleInput(InputState input)
    {
        base.HandleInput(input);

        if (input == null)
            throw new ArgumentNullException("input");

        // Look up inputs for the active player profile.
        int playerIndex = (int)ControllingPlayer.Value;

        KeyboardState keyboardState = input.CurrentKeyboardStates[playerIndex];
        GamePadState gamepadState = input.CurrentGamePadStates[playerIndex];

        // An early return here also skips the KeyState store at the end, so the previous-frame
        // keyboard is not refreshed that frame.
        if (HelpPagesScreen.tutorialExited && HelpPagesScreen.IsConfirmPressed(keyboardState, gamepadState, KeyMappings.PrimaryKeys[7]))
            return;

        PlayerIndex playerIndexCheck;
        // && binds tighter than ||, so the screen exits on a menu cancel or on key 7 being
        // released this frame: down in KeyState from last frame and up now.
        if (input.IsMenuCancel(ControllingPlayer, out playerIndexCheck) ||
            KeyState.IsKeyDown(KeyMappings.PrimaryKeys[7]) && keyboardState.IsKeyUp(KeyMappings.PrimaryKeys[7]))
        {
            ExitScreen();
        }
        else
        {
            // Focus is switched before panel input is routed, so the newly focused panel already
            // gets this frame's input.
            EyeUpdateIdealDisplayValue(ref keyboardState, ref gamepadState);

            if (FocusedMenu == MenuContext.Inventory)
                CurrentMenu.HandleInput(input, ControllingPlayer.Value);
            else
                OtherMenu.HandleInput(input, ControllingPlayer.Value);

            if (PokopolyScreenMovesMenu != null)
                PokopolyScreenMovesMenu.HandleInput(ControllingPlayer.Value, input);

            Hud.HandleInput(input);
        }

        // Stored for the next frame's release check.
        KeyState = keyboardState;
    }


    // switches the focus between the left and the right menu
    private void EyeUpdateIdealDisplayValue(ref KeyboardState keyboardState, ref GamePadState gamepadState)
    {
        // The Inventory side has only one panel, so there is nothing to switch.
        if (currentChosenMenu == MenuContext.Inventory)
            return;

        // The stick's X is used unless a key overrides it. Left keys force -1 and right keys force
        // 1, and right wins when both are down.
        float gamepadHeading = gamepadState.ThumbSticks.Left.X;

        if (keyboardState.IsKeyDown(KeyMappings.PrimaryKeys[2]) ||
            keyboardState.IsKeyDown(Keys.Left))
                gamepadHeading = -1;

        if (keyboardState.IsKeyDown(KeyMappings.PrimaryKeys[3]) ||
            keyboardState.IsKeyDown(Keys.Right))
                gamepadHeading = 1;

        // Past -0.8 moves focus from the inventory panel to the side's spawner panel; for example,
        // a stick at -0.5 with no key changes nothing. Each branch acts only when focus actually
        // changes, so holding the direction does not replay the sound every frame.
        if (gamepadHeading < -0.8f)
        {
            if (FocusedMenu == MenuContext.Inventory)
            {
                FocusedMenu = currentChosenMenu;
                CurrentMenu.SetHighlighted(false);
                OtherMenu.SetHighlighted(true);
                RefreshItemMenu(null, null);

                BaseAudio.Instance.PlaySoundEffect(0);
                return;
            }
        }
        else if (gamepadHeading > 0.8f && FocusedMenu != MenuContext.Inventory)
        {
            FocusedMenu = MenuContext.Inventory;
            CurrentMenu.SetHighlighted(true);
            OtherMenu.SetHighlighted(false);
            RefreshItemMenu(null, null);

            BaseAudio.Instance.PlaySoundEffect(0);
        }
    }

    /// <summary>
    /// Draws the menus, the background, the statistics and the hud.
    /// </summary>
    /// <param name="gameTime"></param>
    public override void Draw(GameTime gameTime)
    {
        // Clears only the colour target to BackgroundColor; depth and stencil are untouched.
        ScreenManager.GraphicsDevice.Clear(ClearOptions.Target, BackgroundColor, 0x0, 0x0);

        SmartSpriteBatch MenuRenderer = ScreenManager.SpriteBatch;

        byte fade = TransitionAlpha;
        Color color = new Color(fade, fade, fade);

        if (CurrentMenu != null)
        {
            Control.BatchDraw(CurrentMenu,
                this.ScreenManager.GraphicsDevice,
                this.ScreenManager.SpriteBatch, Vector2.Zero, gameTime);
        }

        if (OtherMenu != null)
        {
            Control.BatchDraw(OtherMenu,
                this.ScreenManager.GraphicsDevice,
                this.ScreenManager.SpriteBatch, Vector2.Zero, gameTime);
        }

        MenuRenderer.Begin();

        MenuRenderer.Draw(Background, Vector2.Zero,
            new Rectangle(
                    0, 
                    0, 
                    this.ScreenManager.GraphicsDevice.Viewport.Width,
                    this.ScreenManager.GraphicsDevice.Viewport.Height),
            Color.White);

        MenuRenderer.End();
        
        if (PokopolyScreenMovesMenu != null)
            PokopolyScreenMovesMenu.Draw(gameTime, null);

        // The inventory count is drawn on every side. Storage adds the left spawner's count,
        // Inventory adds the statistics column, and Shop adds neither.
        DrawHeroNPCInfo(MenuRenderer, SecondaryStatsPosition, Hero.GetInventory());

        if (GetSide() == MenuContext.Storage)
            DrawHeroNPCInfo(MenuRenderer, PrimaryStatsPosition, CurrentLevel.GetLeftSpawner());

        if (GetSide() == MenuContext.Inventory)
            DrawHeroNPCInfo(MenuRenderer);

        if (PokopolyScreenBonusMenu != null)
            PokopolyScreenBonusMenu.Draw(gameTime, null);

        MenuRenderer.Begin();

        // Coin total drawn at a fixed position with layer depth 0.5.
        MenuRenderer.DrawString(InfoFont, Hero.GetCoins().ToString() + " PokoMoney",
            new Vector2(850, 460), Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0.5f);

        MenuRenderer.End();

        base.Draw(gameTime);

        bool renderTime = false;
        // Hud drawn with time rendering turned off.
        Hud.Draw(gameTime, renderTime);

        // Fade amount is the inverse of TransitionAlpha, so at alpha 255 nothing is darkened.
        if (TransitionPosition > 0)
            ScreenManager.FadeBackBufferToBlack(255 - TransitionAlpha);
    }

    // Display the play statistics
    void DrawHeroNPCInfo(SmartSpriteBatch MenuRenderer)
    {
        // Each line is drawn 20 units below the previous one, and the heading gets an extra 10.
        // With StatsTextPosition y = Y, the coins line sits at Y+30, the time at Y+50, and so on.
        Color pokopolyFontColor = new Color(30, 150, 60);

        Vector2 pokopolyMenuPosition = StatsTextPosition;
        Vector2 temporaryOffsetVector = new Vector2(0, 20);

        MenuRenderer.Begin();

        MenuRenderer.DrawString(MenuFont, "Cool Guys Don't Look At Explosions",
            pokopolyMenuPosition, pokopolyFontColor, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0.5f);
        pokopolyMenuPosition += temporaryOffsetVector;
        pokopolyMenuPosition += temporaryOffsetVector * .5f;

        MenuRenderer.DrawString(MovesLeftFont, "Supercoin : " + Hero.GetCoins(), pokopolyMenuPosition,
            pokopolyFontColor, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0.5f);
        pokopolyMenuPosition += temporaryOffsetVector;

        MenuRenderer.DrawString(MovesLeftFont, "Timetotalplayed; " + convertTimeToString(), pokopolyMenuPosition,
            pokopolyFontColor, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0.5f);
        pokopolyMenuPosition += temporaryOffsetVector;

        GardenLevel.IsComplete();

        // Formatted as reached/open, read from static GardenLevel counters rather than from
        // CurrentLevel.
        string killedMonsterNumber = "Monster : " +
            GardenLevel.GetReachedTileCount().ToString() + "/" + GardenLevel.GetOpenTileCount().ToString();

        MenuRenderer.DrawString(MovesLeftFont, killedMonsterNumber, pokopolyMenuPosition,
            pokopolyFontColor, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0.5f);
        pokopolyMenuPosition += temporaryOffsetVector;

        MenuRenderer.DrawString(MovesLeftFont, "Damage delt : " + GardenLevel.GetPendingMarkerIndex().ToString() + " ", pokopolyMenuPosition,
            pokopolyFontColor, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0.5f);
        pokopolyMenuPosition += temporaryOffsetVector;

        MenuRenderer.DrawString(MovesLeftFont, "Ranbombs Collected : " + Hero.GetHitCount().ToString(), pokopolyMenuPosition,
            pokopolyFontColor, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0.5f);
        pokopolyMenuPosition += temporaryOffsetVector;

        // Shows this hero's count over a static total kept on Gardener.
        MenuRenderer.DrawString(MovesLeftFont, "Eyestars Collected : " + Hero.GetDeathCount().ToString() + "/" + Gardener.GetTotalDeaths(), pokopolyMenuPosition,
            pokopolyFontColor, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0.5f);
        pokopolyMenuPosition += temporaryOffsetVector;

        MenuRenderer.DrawString(MovesLeftFont, "Flames Collected : " + Hero.GetTileFlipCount().ToString() + " ", pokopolyMenuPosition,
            pokopolyFontColor, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0.5f);
        pokopolyMenuPosition += temporaryOffsetVector;

        MenuRenderer.DrawString(MovesLeftFont, "Left counter : " + Hero.GetCounterL().ToString(), pokopolyMenuPosition,
            pokopolyFontColor, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0.5f);
        pokopolyMenuPosition += temporaryOffsetVector;

        MenuRenderer.DrawString(MovesLeftFont, "Moves : " + Hero.GetMoveCount().ToString(), pokopolyMenuPosition,
            pokopolyFontColor, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0.5f);
        pokopolyMenuPosition += temporaryOffsetVector;

        MenuRenderer.DrawString(MovesLeftFont, "Right counter : " + Hero.GetCounterR().ToString(), pokopolyMenuPosition,
            pokopolyFontColor, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0.5f);

        MenuRenderer.End();
    }

    /// <summary>
    /// The "00" format pads each part to two digits, so 1 h 5 m 9 s gives "01:05:09". Hours of 100
    /// or more print all their digits.
    /// </summary>
    string convertTimeToString()
    {
        int h, m, s;

        Time.Get(out h, out m, out s);

        string strTotalTimePlayed =
            h.ToString("00")    + ":" + // hours played
            m.ToString("00")    + ":" + // minutes played
            s.ToString("00")    ;       // seconds played

        return strTotalTimePlayed;
    }

    /// <summary>
    /// Draws the used count at position, the label 24 units right and the capacity 37 units right,
    /// all at layer depth 1.0.
    /// </summary>
    void DrawHeroNPCInfo(SmartSpriteBatch MenuRenderer, Vector2 position, ItemContainer container)
    {
        Color pokopolyMenuColor = new Color(255, 255, 255);

        Vector2 pokopolyMenuPosition = position;

        MenuRenderer.Begin();

        MenuRenderer.DrawString(MenuFont, container.GetUsedCount().ToString(), pokopolyMenuPosition, pokopolyMenuColor, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 1.0f);
        MenuRenderer.DrawString(MenuFont, "Pokovasion", pokopolyMenuPosition + new Vector2(24,0), pokopolyMenuColor, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 1.0f);
        MenuRenderer.DrawString(MenuFont, container.GetCapacity().ToString(), pokopolyMenuPosition + new Vector2(37, 0), pokopolyMenuColor, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 1.0f);

        MenuRenderer.End();
    }

    #endregion

    #region Menu managment

    // Builds the left menu from the container and the right menu from the level's spawner
    void BuildMenus(ItemContainer container)
    {
        // An empty container gets index -1 (no selection); otherwise the first entry is selected.
        int selectedIndex = container.GetTotalCount() == 0 ? -1 : 0;
        bool highlighted = true;

        SetLeftMenu(new MenuItemPanel(ScreenManager.GraphicsDevice, ScreenManager.Game.Content, MenuFont, DefaultPlayer.Value, 1f,
            NewItemDescriptionOffsetX, container, PokopolyScreenButtonPosition, DescriptionIndexAdjustement, selectedIndex,
            LayoutMode.Detailed, Hero, highlighted));
        // The inventory panel starts highlighted on every build, while the spawner panel is
        // created unhighlighted.
        CurrentMenu.SetHighlighted(true);
        SetScrollKeys(CurrentMenu);

        // Storage uses the left spawner in detailed layout and Shop the right spawner in standard
        // layout. The guide side builds no right panel, so OtherMenu stays whatever it was before.
        if (GetSide() == MenuContext.Storage)
        {
            selectedIndex = CurrentLevel.GetLeftSpawner().GetTotalCount() == 0 ? -1 : 0;
            highlighted = false;

            SetRightMenu(new MenuItemPanel(ScreenManager.GraphicsDevice, ScreenManager.Game.Content, MenuFont, DefaultPlayer.Value, 1f,
                NewItemDescriptionOffsetX, CurrentLevel.GetLeftSpawner(), PokopolyScreenBonusButtonPosition, DescriptionIndexAdjustement, selectedIndex,
                LayoutMode.Detailed, Hero, highlighted));
            SetScrollKeys(OtherMenu);
        }
        else if (GetSide() == MenuContext.Shop)
        {
            selectedIndex = CurrentLevel.GetRightSpawner().GetTotalCount() == 0 ? -1 : 0;
            highlighted = false;

            SetRightMenu(new MenuItemPanel(ScreenManager.GraphicsDevice, ScreenManager.Game.Content, MenuFont, DefaultPlayer.Value, 1f,
                NewItemDescriptionOffsetX, CurrentLevel.GetRightSpawner(), PokopolyScreenBonusButtonPosition, DescriptionIndexAdjustement, selectedIndex,
                LayoutMode.Standard, Hero, highlighted));
            SetScrollKeys(OtherMenu);
        }

        // Handlers are attached only after both panels exist. The two refreshes then rebuild the
        // detail, skill and save-session menus, so every build also saves the game.
        AttachHandlers();

        RefreshItemMenu(null, null);
        RefreshSkillMenu(null, null);
    }

    /// <summary>
    /// Maps scrolling of the given panel to primary keys 0 and 1.
    /// </summary>
    void SetScrollKeys(MenuItemPanel panel)
    {
        panel.ScrollTracker.UpKey = KeyMappings.PrimaryKeys[0];
        panel.ScrollTracker.DownKey = KeyMappings.PrimaryKeys[1];
    }

    /// <summary>
    /// Detaches the old handlers and rebuilds everything from the container carried by the event.
    /// It throws InvalidCastException if e is not ItemEventArgs.
    /// </summary>
    void OnItemChanged(object sender, EventArgs e)
    {
        Cleanup();
        BuildMenus(((ItemEventArgs)e).Item);
    }

    void Cleanup()
    {
        DetachHandlers();
    }

    /// <summary>
    /// Within this class, currentChosenMenu is set only in the constructor, so the side is fixed
    /// for the screen's lifetime.
    /// </summary>
    public MenuContext GetSide()
    {
        return currentChosenMenu;
    }

    public MenuItemPanel GetLeftMenu()
    {
        return CurrentMenu;
    }

    /// <summary>
    /// Only replaces the panel; BuildMenus applies scroll keys and handlers after calling this or
    /// SetRightMenu.
    /// </summary>
    public void SetLeftMenu(MenuItemPanel menu)
    {
        CurrentMenu = menu;
    }

    public MenuItemPanel GetRightMenu()
    {
        return OtherMenu;
    }

    public void SetRightMenu(MenuItemPanel menu)
    {
        OtherMenu = menu;
    }

    public DynamicMenu GetItemMenu()
    {
        return PokopolyScreenMovesMenu;
    }

    public void SetItemMenu(DynamicMenu menu)
    {
        PokopolyScreenMovesMenu = menu;
    }

    #endregion
}
