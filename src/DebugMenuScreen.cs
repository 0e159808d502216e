/*
 * Builds a menu screen that draws a full-size control-layout picture behind a fixed set of icon
 * entries and listens for an eleven-step gamepad combo. The constructor prepares the combo,
 * LoadContent loads the picture and adds the entries, and HandleInput checks the combo after the
 * base menu input. Each time the combo is completed it flips the screen manager's network-debug
 * drawing flag. The first time, it also switches on exception storage and adds an entry that opens
 * the exception information screen. That entry is also added at load when storage was already on.
 */
using System;
using Base;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using TreasureHunt;

sealed class DebugMenuScreen : MenuScreen
{
    #region Fields

    /// <summary>
    /// Background picture loaded in LoadContent and drawn in Draw at its own pixel size from the
    /// top-left corner.
    /// </summary>
    Texture2D playerUISkin;
    InputCombo exceptionInfosInputCombo; // combo to toggle the network debug infos and activate the exception logs

    #endregion

    #region Initialization

    public DebugMenuScreen(IMenuEntriesLayouter menuEntriesLayouter)
        : base(menuEntriesLayouter)
    {
        // The combo steps run in this order: the D-pad circles up, left, down, right, then X, Y,
        // X, then circles back right, down, left, up. Each state has zeroed sticks and triggers
        // and only one button pressed.
        GamePadState[] gamePadInputCombo = new GamePadState[]
        {
            new GamePadState(Vector2.Zero, Vector2.Zero, 0, 0, Buttons.DPadUp),
            new GamePadState(Vector2.Zero, Vector2.Zero, 0, 0, Buttons.DPadLeft),
            new GamePadState(Vector2.Zero, Vector2.Zero, 0, 0, Buttons.DPadDown),
            new GamePadState(Vector2.Zero, Vector2.Zero, 0, 0, Buttons.DPadRight),
            new GamePadState(Vector2.Zero, Vector2.Zero, 0, 0, Buttons.X),
            new GamePadState(Vector2.Zero, Vector2.Zero, 0, 0, Buttons.Y),
            new GamePadState(Vector2.Zero, Vector2.Zero, 0, 0, Buttons.X),
            new GamePadState(Vector2.Zero, Vector2.Zero, 0, 0, Buttons.DPadRight),
            new GamePadState(Vector2.Zero, Vector2.Zero, 0, 0, Buttons.DPadDown),
            new GamePadState(Vector2.Zero, Vector2.Zero, 0, 0, Buttons.DPadLeft),
            new GamePadState(Vector2.Zero, Vector2.Zero, 0, 0, Buttons.DPadUp),
        };

        exceptionInfosInputCombo = new InputCombo(gamePadInputCombo);
    }

    /// <summary>
    /// Loads graphics content for this screen.
    /// </summary>
    public override void LoadContent()
    {
        // The base must load first so that Content and MenuEntries are ready before the entries
        // below are added.
        base.LoadContent();

        playerUISkin = Content.Load<Texture2D>("pictures/player_controls");

        InitializeExceptionMenuEntry();
        InitializeControlTypeEntries();

    }

    private void InitializeExceptionMenuEntry()
    {

        // Adds the entry only while exception storage is on. HandleInput turns storage on just
        // before calling this, and only when it was off, so the load path and the combo path never
        // both add it.
        if (ExceptionHandler.StoreExceptionInfos)
        {
            MenuEntryIcon showExceptionInformationsNotSupportedNoUISkin = new MenuEntryIcon(Content.Load<Texture2D>("pictures/spaceToContinue"), Content.Load<Texture2D>("pictures/spaceToContinue_Marked"));
            // Choosing this entry pushes the exception information screen for the player who chose
            // it.
            showExceptionInformationsNotSupportedNoUISkin.Selected += new EventHandler<PlayerIndexEventArgs>(ShowExceptionInformationsNotSupportedNoUISkin);
            MenuEntries.Add(showExceptionInformationsNotSupportedNoUISkin);
        }
    }

    private void InitializeControlTypeEntries()
    {
        #region Create and Initialize Entries
        // Each control-type entry uses one picture for both normal and selected state, a fixed
        // screen position and unscaled drawing. The three arrow-key icons sit at x 574, y 272, 341
        // and 409, and the gamepad icon sits above them at y 18.
        MenuEntryIcon VerticalArrowsHorizontalJump = new MenuEntryIcon(Content.Load<Texture2D>("pictures/controlsmenu/ControlsMenu_Title_ArrowKeys"), Content.Load<Texture2D>("pictures/controlsmenu/ControlsMenu_Title_ArrowKeys"));
        VerticalArrowsHorizontalJump.Position = new Vector2(574, 272);
        VerticalArrowsHorizontalJump.IsScaledDrawing = false;
        MenuEntries.Add(VerticalArrowsHorizontalJump);

        MenuEntryIcon VerticalArrowsVerticalJump = new MenuEntryIcon(Content.Load<Texture2D>("pictures/controlsmenu/ControlsMenu_Title_ArrowKeys"), Content.Load<Texture2D>("pictures/controlsmenu/ControlsMenu_Title_ArrowKeys"));
        VerticalArrowsVerticalJump.Position = new Vector2(574, 341);
        VerticalArrowsVerticalJump.IsScaledDrawing = false;
        MenuEntries.Add(VerticalArrowsVerticalJump);

        MenuEntryIcon HorizontalArrowsVerticalJump = new MenuEntryIcon(Content.Load<Texture2D>("pictures/controlsmenu/ControlsMenu_Title_ArrowKeys"), Content.Load<Texture2D>("pictures/controlsmenu/ControlsMenu_Title_ArrowKeys"));
        HorizontalArrowsVerticalJump.Position = new Vector2(574, 409);
        HorizontalArrowsVerticalJump.IsScaledDrawing = false;
        MenuEntries.Add(HorizontalArrowsVerticalJump);

        MenuEntryIcon numberOfGamepadsIcon = new MenuEntryIcon(Content.Load<Texture2D>("pictures/controlsmenu/ControlsMenu_Title_Xbox360"), Content.Load<Texture2D>("pictures/controlsmenu/ControlsMenu_Title_Xbox360"));
        numberOfGamepadsIcon.Position = new Vector2(574, 18);
        numberOfGamepadsIcon.IsScaledDrawing = false;
        MenuEntries.Add(numberOfGamepadsIcon);

        #region Selectors
        // The three selector entries share one picture and stand in a column at x 44, y 82, 208
        // and 333. No entry made in this method gets a Selected handler.
        MenuEntryIcon selectVerticalArrows = new MenuEntryIcon(Content.Load<Texture2D>("pictures/selectControlLayout"), Content.Load<Texture2D>("pictures/selectControlLayout"));

        selectVerticalArrows.Position = new Vector2(44, 82);
        selectVerticalArrows.IsScaledDrawing = false;
        MenuEntries.Add(selectVerticalArrows);

        MenuEntryIcon selectHorizontalArrows = new MenuEntryIcon(Content.Load<Texture2D>("pictures/selectControlLayout"), Content.Load<Texture2D>("pictures/selectControlLayout"));
        selectHorizontalArrows.Position = new Vector2(44, 208);
        selectHorizontalArrows.IsScaledDrawing = false;
        MenuEntries.Add(selectHorizontalArrows);

        MenuEntryIcon selectTouch = new MenuEntryIcon(Content.Load<Texture2D>("pictures/selectControlLayout"), Content.Load<Texture2D>("pictures/selectControlLayout"));
        selectTouch.Position = new Vector2(44, 333);
        selectTouch.IsScaledDrawing = false;
        MenuEntries.Add(selectTouch);
        #endregion

        #endregion
    }

    void ShowExceptionInformationsNotSupportedNoUISkin(object sender, PlayerIndexEventArgs e)
    {
        ScreenManager.AddScreen(new ExceptionInfosScreen(0.3f), e.PlayerIndex);
    }

    #endregion

    #region Handle Input

    public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
    {
        base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
    }

    public override void HandleInput(InputState input)
    {
        base.HandleInput(input);

        // ControllingPlayer.Value throws when the screen has no controlling player, so this screen
        // must be added with a player index, as the main menu's handler does.
        if (exceptionInfosInputCombo.HandleInput(input, (int)ControllingPlayer.Value))
        {
            // This flag flips on every completed combo, while the exception part below runs only
            // on the first one.
            ScreenManager.ms_drawNetworkDebugInfos = !ScreenManager.ms_drawNetworkDebugInfos;

            //If exception infos are not stored, they where not yet tursned on -> activate them!
            if (!ExceptionHandler.StoreExceptionInfos)
            {
                ExceptionHandler.StoreExceptionInfos = true;
                InitializeExceptionMenuEntry();
            }
        }
    }

    #endregion

    #region Draw
    /// <summary>
    /// Draws the background screen.
    /// </summary>
    public override void Draw(GameTime gameTime)
    {

        SmartSpriteBatch spriteBatch = ScreenManager.SpriteBatch;

        // TransitionAlpha is used for all three colour channels, so during transitions the
        // background darkens toward black rather than turning transparent. At 255 it is drawn
        // unchanged.
        byte fade = TransitionAlpha;

        Color color = new Color(fade, fade, fade);

        spriteBatch.Begin();
        spriteBatch.Draw(playerUISkin, new Rectangle(0, 0, playerUISkin.Width, playerUISkin.Height), color);
        spriteBatch.End();

        // The base draws after the background so that the menu entries appear on top of it.
        base.Draw(gameTime);
    }
    #endregion
}
