/*
 * Shows the keyboard bindings and lets the player rebind them. While the editor is closed, the
 * base menu handles input; C opens the editor and R restores the default keys and reloads every
 * key icon. Inside the editor, m_menuSwitched picks the mode: true is navigation over rows 0 to
 * 15, and false waits for a key to bind to the selected row through TryBindKey. Draw reads the
 * same flags and the selected row to colour the status line and each row. Cancelling reloads the
 * HUD key icons and saves the keyboard config before the base cancel runs.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using Base;



/// <summary>
/// The options screen is brought up over the top of the main menu
/// screen, and gives the user a chance to configure the game
/// in various hopefully useful ways.
/// </summary>
internal sealed class KeyBindingsScreen : MenuScreen
{

    #region Fields


    /// <summary>
    /// True means the editor is navigating rows; false means it is waiting for the new key for row
    /// m_menuPosition.
    /// </summary>
    private bool m_menuSwitched = true;
    /// <summary>
    /// Set when the pressed key is reported as taken, so Draw shows the red conflict line instead
    /// of the orange prompt.
    /// </summary>
    private bool m_isChangingButton = false;
    /// <summary>
    /// Selected row, kept in 0..15; it indexes KeyMappings.PrimaryKeys and m_texturesToChange and
    /// is compared against the AssetId in DrawPosition.
    /// </summary>
    private int m_menuPosition = 0;
    /// <summary>
    /// Last frame's keyboard, used for rising-edge checks; updated only on the keyboard path of
    /// HandleInput.
    /// </summary>
    private KeyboardState m_previousKeyboardState;

    /// <summary>
    /// Key icons indexed by AssetId value, each loaded from the session state's hint for that id.
    /// </summary>
    Texture2D[] m_texturesToChange;
    Texture2D m_background, m_settingsMarker, m_jumpStripe, m_fastUpStripe, m_settingsMarkerStripe,
        m_fastDownStripe, m_shade;

    SpriteFont m_buttonChangeFont;
    SpriteFont m_defaultFont, m_defaultFont2;
    /// <summary>
    /// False while the base menu owns input; true while the binding editor is open.
    /// </summary>
    bool m_showInGameMenu = false;
    /// <summary>
    /// The conflicting key, shown in front of the red message.
    /// </summary>
    Keys m_buttonChosen = Keys.Escape;

    /// <summary>
    /// Top-left of the keyboard layout; rows are placed relative to it.
    /// </summary>
    Vector2 m_menuPos = new Vector2(175, 80);
    /// <summary>
    /// Horizontal offset of each row's label, right of its icon.
    /// </summary>
    Vector2 m_quitMenuRectangleBorders = new Vector2(115, 0);
    /// <summary>
    /// Offset of the ALSO text drawn by the stripe helpers.
    /// </summary>
    Vector2 m_stripeXPosBorder = new Vector2(40, 0);
    /// <summary>
    /// Row spacing; only Y is used.
    /// </summary>
    Vector2 m_posBetweenStrings = new Vector2(0, 35);
    /// <summary>
    /// Offset of the extra stripe image; only X is used.
    /// </summary>
    Vector2 m_stripeSize = new Vector2(70, 0);

    /// <summary>
    /// Where the controller layout image is drawn when the keyboard isn't in use.
    /// </summary>
    Vector2 m_settingsPos = new Vector2(441, 176);

    #endregion


    #region Initialization

    /// <summary>
    /// Constructor.
    /// </summary>
    public KeyBindingsScreen(IMenuEntriesLayouter layouter)
        : base(layouter)
    {
    }


    #endregion


    #region Handle Input

    public override void LoadContent()
    {

        base.LoadContent();

        // The live bindings are the options' own table, so opening the screen keeps them; the key
        // textures are loaded from them. R restores the defaults.
        KeyMappings.Reset();


        m_buttonChangeFont = Content.Load<SpriteFont>(Assets.CONTROL_TEXT_FONT);
        m_defaultFont = Content.Load<SpriteFont>(Assets.CONTROL_TEXT_FONT);
        m_defaultFont2 = Content.Load<SpriteFont>(Assets.CONTROL_TEXT_FONT2);


        m_settingsMarker = Content.Load<Texture2D>(Assets.CONTROL_MARKER_2);


        // 24 slots; Draw reads ids 0 through 16.
        m_texturesToChange = new Texture2D[24];

        // create textures-to-change, used in control configuratuion
        for (int i = 0; i < 24; i++)
        {
            // The same lookup runs again after R and, for one row, after each successful bind, so
            // the icons follow the current bindings.
            m_texturesToChange[i] = Content.Load<Texture2D>(ServiceLocator.GetSessionState().GetHint((AssetId)i));
        }

        m_jumpStripe = Content.Load<Texture2D>(Assets.RETURN_TO_GAME_Select);
        m_fastUpStripe = Content.Load<Texture2D>(Assets.RETURN_TO_GAME_Unselect);
        m_fastDownStripe = Content.Load<Texture2D>(Assets.CONTROL_MARKER_FAST_DOWN);
        m_settingsMarkerStripe = Content.Load<Texture2D>(Assets.CONTROL_MARKER_2_STR);
        // Plain texture tinted in DrawPosition to shade the selected row.
        m_shade = Content.Load<Texture2D>(Assets.WHITE);
        // Stretched over the whole viewport in Draw.
        m_background = Content.Load<Texture2D>(Assets.MENU_FIRST_BLACK);




    }



    /// <summary>
    /// Responds to user input, changing the selected entry and accepting
    /// or cancelling the menu.
    /// </summary>
    public override void HandleInput(InputState input)
    {

        // The base menu gets input only while the editor is closed, so its own navigation doesn't
        // also react to the editor's arrows, Enter and Escape.
        if (!m_showInGameMenu)
            base.HandleInput(input);

        // Nothing below runs for other devices, and m_previousKeyboardState is left as it was.
        if (InputState.ms_usingKeyboard)
        {

            if (input == null)
                throw new ArgumentNullException("input");


            // Look up input for player.
            int playerIndex = (int)ControllingPlayer.Value;

            // ControllingPlayer must be set; reading Value on an empty nullable throws.
            KeyboardState keyboardState = input.CurrentKeyboardStates[playerIndex];

            #region detect in game menu selection
            if (!m_showInGameMenu)
            {
                // Rising edge: pressed now but not last frame, so holding C opens the editor only
                // once.
                if (keyboardState.IsKeyDown(Keys.C) && !m_previousKeyboardState.IsKeyDown(Keys.C))
                {
                    // m_showInGameMenu only turns false in navigation mode, where m_menuSwitched
                    // is true, so the editor always reopens in navigation mode.
                    m_showInGameMenu = true;
                }
                // R is checked in the same frame as C, so pressing both opens the editor and
                // restores defaults together.
                if (keyboardState.IsKeyDown(Keys.R) && !m_previousKeyboardState.IsKeyDown(Keys.R))
                {
                    // After the defaults return, every icon is reloaded because any row may have
                    // changed.
                    KeyMappings.RestoreDefaultKeys();

                    for (int i = 0; i < 24; i++)
                    {
                        m_texturesToChange[i] = Content.Load<Texture2D>(ServiceLocator.GetSessionState().GetHint((AssetId)i));
                    }
                }
            }
            else if (m_menuSwitched) // menu  0
            {
                // Both handlers return the state they were given; they act only through fields.
                keyboardState = input_HandlingFirstMenu(keyboardState);
            }
            else // settings  1
            {
                keyboardState = input_HandlingSettingsMenu(keyboardState);
            }

            #endregion



            // Saved after the handlers so a key that switched modes this frame counts as held next
            // frame; the Enter that starts capture can't become the new binding.
            m_previousKeyboardState = keyboardState;

        }

    }


    /// <summary>
    /// Navigation mode: Escape closes the editor, Up and Down move with wraparound, Enter starts
    /// capture.
    /// </summary>
    private KeyboardState input_HandlingFirstMenu(KeyboardState keyboardState)
    {
        // going away
        if (keyboardState.IsKeyDown(Keys.Escape) && !m_previousKeyboardState.IsKeyDown(Keys.Escape))
        {
            // From the next frame the base menu gets input again.
            m_showInGameMenu = false;
        }

        if (keyboardState.IsKeyDown(Keys.Down) && !m_previousKeyboardState.IsKeyDown(Keys.Down))
        {


            // Wraps at 16 rows: Down on row 15 gives 16, reset to 0. AssetId 16 is drawn but can
            // never be selected.
            m_menuPosition++;
            if (m_menuPosition > 15)
                m_menuPosition = 0;

        }
        if (keyboardState.IsKeyDown(Keys.Up) && !m_previousKeyboardState.IsKeyDown(Keys.Up))
        {


            m_menuPosition--;
            // Up on row 0 gives -1, wrapped to 15.
            if (m_menuPosition < 0)
                m_menuPosition = 15;

        }

        if (keyboardState.IsKeyDown(Keys.Enter) && !m_previousKeyboardState.IsKeyDown(Keys.Enter))
        {
            // Capture mode starts for the current row.
            m_menuSwitched = false;
        }



        return keyboardState;

    }


    /// <summary>
    /// Capture mode: waits for one new key press and tries to bind it to the selected row.
    /// </summary>
    private KeyboardState input_HandlingSettingsMenu(KeyboardState keyboardState)
    {
        // going away
        if (keyboardState.IsKeyDown(Keys.Escape) && !m_previousKeyboardState.IsKeyDown(Keys.Escape))
        {
            // Escape returns to navigation without binding; the check below skips Escape, so it
            // can never be bound.
            m_menuSwitched = true;
        }



        Keys key;

        #region SetControl

        int i_ = 0;
        // The returned key is re-checked below for a rising edge before anything is bound.
        key = KeyMappings.ReadPressedKey(keyboardState, m_previousKeyboardState,
            ref i_);

        // Only the first frame of a press counts, and never Escape.
        if (keyboardState.IsKeyDown(key) && !m_previousKeyboardState.IsKeyDown(key)
            && key != Keys.Escape)
        {
            // Recomputed on each accepted press in capture mode; it isn't reset anywhere else.
            m_isChangingButton = KeyMappings.IsKeyTaken(key, m_menuPosition);

            if (!m_isChangingButton)
            {
                // On success the editor returns to navigation and moves to the next row, wrapping
                // like Down: binding row 15 leads to row 0. On failure it stays in capture mode.
                if (TryBindKey(key, i_))
                {
                    m_menuSwitched = true;
                    m_menuPosition++;
                    if (m_menuPosition == 16)
                        m_menuPosition = 0;
                }
            }
            else
                m_buttonChosen = key;
        }



        #endregion


        return keyboardState;
    }


    protected override void OnCancel(PlayerIndex playerIndex)
    {
        // HUD icons are refreshed first so gameplay shows the new keys.
        ReloadHudTextures();

        // Saved before the base cancel runs.
        GameDataStorage.SaveKeyboardConfig();

        base.OnCancel(playerIndex);
    }

    #endregion



    #region Button customisation
    /// <summary>
    /// Up, Down, Left, Right and Enter can each be bound only to their own row (0, 1, 2, 3 and 5).
    /// For example, Left on row 0 returns false. Any other key is accepted for any row.
    /// </summary>
    public bool TryBindKey(Keys newButton, int i)
    {


        if ((newButton == Keys.Up && m_menuPosition != 0) ||
            (newButton == Keys.Down && m_menuPosition != 1) ||
            (newButton == Keys.Left && m_menuPosition != 2) ||
            (newButton == Keys.Right && m_menuPosition != 3) ||
            (newButton == Keys.Enter && m_menuPosition != 5))
        {
            return false;
        }
        // Writes the binding, then reloads only that row's icon.
        KeyMappings.PrimaryKeys[m_menuPosition] = newButton;
        m_texturesToChange[m_menuPosition] = Content.Load<Texture2D>(ServiceLocator.GetSessionState().GetHint((AssetId)m_menuPosition));
        return true;

    }

    void menuEntry_Selected(object sender, PlayerIndexEventArgs e)
    {
    }

    /// <summary>
    /// Loads through the shared content manager from ServiceLocator rather than this screen's
    /// Content, into static GameHud fields and the gameplay screen's dynamic button textures.
    /// </summary>
    private void ReloadHudTextures()
    {
        TreasureHunt.GameplayScreen.LoadDynamicMenuButtonsTextures(ServiceLocator.GetContentManager());
        GameHud.infoIcon = ServiceLocator.GetContentManager().Load<Texture2D>(ServiceLocator.GetSessionState().GetHint((AssetId)7));
        GameHud.startIcon = ServiceLocator.GetContentManager().Load<Texture2D>(ServiceLocator.GetSessionState().GetHint((AssetId)6));
        GameHud.keyHintUp = ServiceLocator.GetContentManager().Load<Texture2D>(ServiceLocator.GetSessionState().GetHint((AssetId)11));
        GameHud.keyHintDown = ServiceLocator.GetContentManager().Load<Texture2D>(ServiceLocator.GetSessionState().GetHint((AssetId)12));
        GameHud.keyHintLeft = ServiceLocator.GetContentManager().Load<Texture2D>(ServiceLocator.GetSessionState().GetHint((AssetId)13));
        GameHud.keyHintRight = ServiceLocator.GetContentManager().Load<Texture2D>(ServiceLocator.GetSessionState().GetHint((AssetId)14));
    }
    #endregion

    #region Draw

    /// <summary>
    /// Draws the menu.
    /// </summary>
    public override void Draw(GameTime gameTime)
    {
        // Working cursor, moved down row by row.
        Vector2 pos = m_menuPos;
        Vector2 settingsShadePos = Vector2.Zero;

        SmartSpriteBatch smartSpriteBatch = ScreenManager.SpriteBatch;

        // All three channels set to TransitionAlpha, so untinted elements fade with the screen
        // transition.
        Color color = new Color(TransitionAlpha, TransitionAlpha, TransitionAlpha);


        // One Begin/End pair around everything; base.Draw runs after End.
        smartSpriteBatch.Begin();

        smartSpriteBatch.ScaledDraw(m_background, new Rectangle(0, 0, ScreenManager.GraphicsDevice.Viewport.Width, ScreenManager.GraphicsDevice.Viewport.Height), color);

        string jump, controls1, controls2, alsoS;

        jump = Assets.JUMP;
        controls1 = Assets.CONTROLS_1;
        controls2 = Assets.CONTROLS_2;
        alsoS = Assets.ALSO_STRING;


        // Controller layout: fixed-position labels around the marker image, with no per-row state.
        if (!InputState.ms_usingKeyboard)
        {
            smartSpriteBatch.Draw(m_settingsMarker, new Rectangle((int)m_settingsPos.X, (int)m_settingsPos.Y,
                            m_settingsMarker.Width, m_settingsMarker.Height), color);
            smartSpriteBatch.DrawString(m_defaultFont2, Assets.SETTINGS_MENU_TITLE, new Vector2(100, 100), color, 0,
                Vector2.Zero, 1.0f, SpriteEffects.None, 0.5f);

            smartSpriteBatch.DrawString(m_defaultFont, Assets.RETURN_TO_GAME, new
                 Vector2(267, 326), color, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0.5f);

            smartSpriteBatch.DrawString(m_defaultFont, jump, new
                 Vector2(816, 400), color, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0.5f);

            smartSpriteBatch.DrawString(m_defaultFont, controls1,
                new Vector2(518, 158), color, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0.5f);

            smartSpriteBatch.DrawString(m_defaultFont, controls2,
                new Vector2(700, 482), color, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0.5f);

            smartSpriteBatch.DrawString(m_defaultFont, alsoS,
                new Vector2(314, 457), color, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0.5f);

            smartSpriteBatch.DrawString(m_defaultFont, Assets.PLACE_EARTH_BLOCK,
                new Vector2(837, 344), color, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0.5f);
            smartSpriteBatch.DrawString(m_defaultFont, Assets.EARTH_JUMP,
                new Vector2(262, 212), color, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0.5f);
            smartSpriteBatch.DrawString(m_defaultFont, Assets.DIRT_MOVEMENT,
                new Vector2(827, 211), color, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0.5f);
            smartSpriteBatch.DrawString(m_defaultFont, Assets.BACK,
                new Vector2(822, 295), color, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0.5f);
            smartSpriteBatch.DrawString(m_defaultFont, Assets.TELEPORT,
                new Vector2(505, 529), color, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0.5f);
        }
        else
        {
            // settings layouting
            // separated for unified bg for menu
            smartSpriteBatch.DrawString(m_defaultFont2, Assets.SETTINGS_MENU_TITLE, pos + m_quitMenuRectangleBorders,
                color, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0.5f);

            // 35 + 15 = 50 pixels below the title to the status line.
            pos.Y += m_posBetweenStrings.Y + 15;
            if (!m_showInGameMenu)
            {
                smartSpriteBatch.DrawString(m_buttonChangeFont, Assets.RETURN_TO_GAME, pos +
                    m_quitMenuRectangleBorders,
                     color, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0.5f);
            }
            else
            {
                // Status line: yellow in navigation, red with the key name on a conflict, orange
                // while waiting for a key.
                if (m_menuSwitched)
                {
                    smartSpriteBatch.DrawString(m_buttonChangeFont, Assets.ALT_CONTROL_OPTIONS_11,
                    pos +
                        m_quitMenuRectangleBorders,
                        Color.Yellow, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0.5f);
                }
                else if (m_isChangingButton)
                {
                    smartSpriteBatch.DrawString(m_defaultFont, m_buttonChosen.ToString() +
                        Assets.ALT_CONTROL_OPTIONS_12,
                    pos +
                        m_quitMenuRectangleBorders,
                        Color.Red, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0.5f);

                }

                else
                {
                    smartSpriteBatch.DrawString(m_buttonChangeFont, Assets.ALT_CONTROL_OPTIONS_13,
                    pos +
                        m_quitMenuRectangleBorders,
                        Color.Orange, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0.5f);
                }
            }

            // first 
            pos.Y += m_posBetweenStrings.Y * 3;
            // The left column (ids 0 to 8) starts 50 + 105 below m_menuPos, e.g. at Y 80 + 155 =
            // 235.
            DrawPosition(ref pos, smartSpriteBatch, ref color,
                Assets.UP, (AssetId)0);
            pos.Y += m_posBetweenStrings.Y;
            DrawPosition(ref pos, smartSpriteBatch, ref color,
                Assets.DOWN, (AssetId)1);
            pos.Y += m_posBetweenStrings.Y;
            DrawPosition(ref pos, smartSpriteBatch, ref color,
                Assets.LEFT, (AssetId)2);
            pos.Y += m_posBetweenStrings.Y;
            DrawPosition(ref pos, smartSpriteBatch, ref color,
                Assets.RIGHT, (AssetId)3);
            pos.Y += m_posBetweenStrings.Y;
            DrawPosition(ref pos, smartSpriteBatch, ref color,
                Assets.JUMP, (AssetId)4);
            // The extra stripe shares the jump row's Y.
            DrawStripe(ref pos, smartSpriteBatch, ref color);

            pos.Y += m_posBetweenStrings.Y;
            pos.Y += m_posBetweenStrings.Y;
            // One blank row of spacing before id 5.
            DrawPosition(ref pos, smartSpriteBatch, ref color,
                Assets.POSSIBLE_MAP_IMPROVEMENT, (AssetId)5);
            pos.Y += m_posBetweenStrings.Y;
            DrawPosition(ref pos, smartSpriteBatch, ref color, Assets.KEYBOARD_LETTER, (AssetId)6);
            pos.Y += m_posBetweenStrings.Y;
            DrawPosition(ref pos, smartSpriteBatch, ref color, Assets.BACK, (AssetId)7);
            pos.Y += m_posBetweenStrings.Y;
            DrawPosition(ref pos, smartSpriteBatch, ref color, Assets.ALT, (AssetId)8);
            pos.Y += m_posBetweenStrings.Y;
            pos = m_menuPos;
            // The right column starts 600 pixels right of m_menuPos; without the status gap its
            // first row sits at Y 80 + 105 = 185.
            pos.X += 600;

            // second, to the right
            pos.Y += 3 * m_posBetweenStrings.Y;

            DrawPosition(ref pos, smartSpriteBatch, ref color,
                Assets.FAST_UP, (AssetId)9);
            DrawFastUpStripe(ref pos, smartSpriteBatch, ref color);

            pos.Y += m_posBetweenStrings.Y;
            DrawPosition(ref pos, smartSpriteBatch, ref color,
                Assets.FAST_DOWN, (AssetId)10);
            DrawFastDownStripe(ref pos, smartSpriteBatch, ref color);

            pos.Y += m_posBetweenStrings.Y;
            pos.Y += m_posBetweenStrings.Y;
            DrawPosition(ref pos, smartSpriteBatch, ref color,
                Assets.INSTANT_UP, (AssetId)11);
            // Ids 11 to 14 each add the same marker stripe after their row.
            DrawLightning(ref pos, smartSpriteBatch, ref color);

            pos.Y += m_posBetweenStrings.Y;
            DrawPosition(ref pos, smartSpriteBatch, ref color,
                Assets.INSTANT_DOWN, (AssetId)12);
            DrawLightning(ref pos, smartSpriteBatch, ref color);

            pos.Y += m_posBetweenStrings.Y;
            DrawPosition(ref pos, smartSpriteBatch, ref color,
                Assets.FAST_DIAGONAL_DOWN, (AssetId)13);
            DrawLightning(ref pos, smartSpriteBatch, ref color);

            pos.Y += m_posBetweenStrings.Y;
            DrawPosition(ref pos, smartSpriteBatch, ref color,
                Assets.INSTANT_DIAGONAL_DOWN, (AssetId)14);
            DrawLightning(ref pos, smartSpriteBatch, ref color);

            // Two rows of spacing before the debug row.
            pos.Y += m_posBetweenStrings.Y * 2;
            DrawPosition(ref pos, smartSpriteBatch, ref color,
                Assets.ENABLE_DEBUG_MODE, (AssetId)15);

            pos.Y += m_posBetweenStrings.Y;
            pos.Y += m_posBetweenStrings.Y;
            DrawPosition(ref pos, smartSpriteBatch, ref color,
                Assets.TELEPORT, (AssetId)16);
            pos.Y += m_posBetweenStrings.Y;

        }


        // Footer is drawn in both layouts at a fixed spot.
        smartSpriteBatch.DrawString(m_buttonChangeFont, Assets.CONTROLS_FOOTER, new Vector2(400, 600), color, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0.5f);
        smartSpriteBatch.End();


        // Called after End, so the base draws outside this batch.
        base.Draw(gameTime);
    }

    /// <summary>
    /// The four stripe helpers differ only in texture: ALSO text 40 pixels right of the row, then
    /// the image 70 pixels right, both at the row's Y.
    /// </summary>
    private void DrawStripe(ref Vector2 pos, SmartSpriteBatch smartSpriteBatch, ref Color color)
    {
        smartSpriteBatch.DrawString(m_defaultFont, Assets.ALSO, pos +
            m_stripeXPosBorder,
            color, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0.5f);
        smartSpriteBatch.Draw(m_jumpStripe, new Rectangle((int)pos.X + (int)m_stripeSize.X, (int)pos.Y,
            m_jumpStripe.Width, m_jumpStripe.Height),
                color);
    }

    private void DrawFastUpStripe(ref Vector2 pos, SmartSpriteBatch smartSpriteBatch, ref Color color)
    {
        smartSpriteBatch.DrawString(m_defaultFont, Assets.ALSO, pos +
            m_stripeXPosBorder,
            color, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0.5f);
        smartSpriteBatch.Draw(m_fastUpStripe, new Rectangle((int)pos.X + (int)m_stripeSize.X, (int)pos.Y,
            m_fastUpStripe.Width, m_fastUpStripe.Height),
                color);
    }

    private void DrawFastDownStripe(ref Vector2 pos, SmartSpriteBatch smartSpriteBatch, ref Color color)
    {
        smartSpriteBatch.DrawString(m_defaultFont, Assets.ALSO, pos +
            m_stripeXPosBorder,
            color, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0.5f);
        smartSpriteBatch.Draw(m_fastDownStripe, new Rectangle((int)pos.X + (int)m_stripeSize.X, (int)pos.Y,
            m_fastDownStripe.Width, m_fastDownStripe.Height),
                color);
    }

    private void DrawLightning(ref Vector2 pos, SmartSpriteBatch smartSpriteBatch, ref Color color)
    {
        smartSpriteBatch.DrawString(m_defaultFont, Assets.ALSO, pos +
            m_stripeXPosBorder,
            color, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0.5f);
        smartSpriteBatch.Draw(m_settingsMarkerStripe, new Rectangle((int)pos.X + (int)m_stripeSize.X, (int)pos.Y,
            m_settingsMarkerStripe.Width, m_settingsMarkerStripe.Height),
                color);
    }

    /// <summary>
    /// Draws one row at pos; pos isn't changed here, so callers advance it.
    /// </summary>
    private void DrawPosition(ref Vector2 pos, SmartSpriteBatch smartSpriteBatch, ref Color color, string text, AssetId asstid)
    {
        Color colorToDrawWith = color;
        // Selected in navigation: yellow label and a shade tinted with the transition colour; the
        // icon is still drawn by the else branch below.
        if (m_menuSwitched && m_showInGameMenu && m_menuPosition == (int)asstid)
        {
            colorToDrawWith = Color.Yellow;
            smartSpriteBatch.Draw(m_shade, new Rectangle((int)pos.X - 1, (int)pos.Y - 1,
                400, 30
                ), color);
        }

        // Selected while capturing: an orange shade and a blinking prompt replace the icon.
        if (m_menuPosition == (int)asstid && m_showInGameMenu && (!m_menuSwitched))
        {
            colorToDrawWith = Color.Orange;
            // Shade is 400 by 30, starting 1 pixel up and left of the row.
            smartSpriteBatch.Draw(m_shade, new Rectangle((int)pos.X - 1, (int)pos.Y - 1,
                400, 30
                ), colorToDrawWith);

            // Millisecond is 0..999, so dividing by 500 gives 0 or 1: the prompt shows for the
            // first half of each second (250 ms shows it, 750 ms hides it).
            if ((System.DateTime.Now.Millisecond / 500) % 2 == 0)
                smartSpriteBatch.DrawString(m_defaultFont, Assets.ALT_CONTROL_OPTIONS_5,
                pos + new Vector2(5, 0),
                    colorToDrawWith, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0.5f);
        }
        else
        {

            // The AssetId indexes the icon array, so it must be below 24.
            smartSpriteBatch.Draw(m_texturesToChange[(int)asstid],
                new Rectangle((int)pos.X, (int)pos.Y, m_texturesToChange[(int)asstid].Width,
                m_texturesToChange[(int)asstid].Height),
                color);


        }

        // Label sits 115 pixels right, in the row's state colour.
        smartSpriteBatch.DrawString(m_defaultFont, text, pos + m_quitMenuRectangleBorders,
            colorToDrawWith, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0.5f);
    }




    #endregion

}
