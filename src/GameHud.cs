/*
 * Draws the gameplay HUD and turns slot-selection input into changes of the session's active
 * attack slot. LoadContent must run before Draw, since every draw method uses the fonts and
 * textures it loads. HandleInput compares new keyboard, mouse and pad states with those kept from
 * its previous call, so a held key acts only once. Every shown value is read from the session at
 * draw time, and the play mode decides whether the four slots hold items (Practice) or tools
 * (other modes). Nearly all positions are fixed pixels shifted by the shared static layoutOffset.
 */
using System;
using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using PlatformBase;
using PlatformanceBase;
using TreasureHunt;

public sealed class GameHud
{
    /// <summary>
    /// Screen that supplies the SpriteBatch for Draw and the controlling player whose input
    /// HandleInput reads.
    /// </summary>
    private readonly Base.GameScreen m_screen;

    private SpriteFont m_font;
    private SpriteFont m_smallFont;
    public static int pendingChange = 0;

    /// <summary>
    /// Shifts all four inventory slot positions. Being static, it is initialized before the
    /// instance field m_inventoryPositions that uses it.
    /// </summary>
    public static Vector2 originOffset = new Vector2(173.0f, (0.0f) - 88.0f);
    /// <summary>
    /// Rectangles cast this offset to int, so only its whole-pixel part moves them, while text
    /// positions add it as a float.
    /// </summary>
    public static Vector2 layoutOffset = new Vector2(0.0f, 75.0f); //this is for positionning the whole hud

    /// <summary>
    /// Top-left pixel of the HP bar before layoutOffset is added. DrawHp also places the energy
    /// number relative to it.
    /// </summary>
    public static Point barOrigin = new Point(483, 595);
    /// <summary>
    /// Center of the pulsing stamina icon, because DrawStamina draws it with its origin at the
    /// texture middle.
    /// </summary>
    public static Vector2 pulseIconPosition = new Vector2(460.0f, 615.0f);
    public static Vector2 labelOrigin = new Vector2(130.0f, 551.0f);
    public static Vector2 valueOffset = new Vector2(0f, 25.0f);
    public static Vector2 m_attackPos = new Vector2(0f, 17f);
    public static Vector2 statsOrigin = new Vector2(0 + 865f, 581f);
    public static Vector2 m_currencyValuePos = new Vector2(0 + 1010f, 591f);
    public static Vector2 scoreValuePosition = new Vector2(0 + 1008f, 612f);

    public static Point footerOrigin = new Point(0 + 1060, 680);
    public static Vector2 bonusOrigin = new Vector2(0 + 942f, 549.0f);
    public static Vector2 arrowInset = new Vector2(50f, 2f);

    public static Vector2 timerOrigin = new Vector2(0 + 310f, 580.0f);
    public static Vector2 timerLabelOffset = new Vector2(30.0f, 5.0f);

    public static Vector2 timerIconOffset = new Vector2(0 + -40f, 35f);

    public static Vector2 tutorialOffset = new Vector2(-85f, -60f);
    public static Vector2 hintOffset = new Vector2(-10f, 69f);
    public static Vector2 cursorOffset = new Vector2(100f, 60f);
    public static Vector2 labelSpacing = new Vector2(40f, 5f);
    public static Vector2 labelOffset = new Vector2(-40f, 62f);

    public static Vector2 inventoryOrigin = new Vector2(0 + 500f, 550f);

    /// <summary>
    /// Scale for almost all HUD text. smallTextScale is used only for the distance value in
    /// DrawArmor.
    /// </summary>
    public static float textScale = 1.0f;
    public static float smallTextScale = 1.0f;

    /// <summary>
    /// Pixel width of the HP bar at full energy. DrawHp scales the filled part from it.
    /// </summary>
    public static int barWidth = 450;
    public static int gaugeMargin = 10;

    private Texture2D[] m_hpbarColors;
    private Texture2D m_hpbar;
    private Texture2D m_hudBG;
    private Texture2D m_pulseIcon;

    /// <summary>
    /// Input states from the previous HandleInput call. A press counts only when a key or button is
    /// down now and was up here. Before the first call these hold default states with nothing
    /// pressed and a wheel value of 0, so a nonzero wheel value on the first call counts as a
    /// scroll.
    /// </summary>
    KeyboardState m_keyboardState;
    MouseState m_mouseState;
    GamePadState m_gamePadState;

    /// <summary>
    /// Slot chosen by the mouse wheel, kept in 0..3 by the wrap in HandleInputMouse.
    /// </summary>
    private int m_selectedIndex;
    /// <summary>
    /// Accumulated shift, in multiples of GameTuning.ViewWidth, added to the wheel value. It
    /// persists across calls so the wheel-to-slot mapping stays aligned with the slot last reached
    /// after skipping unowned ones.
    /// </summary>
    private int m_mouseScrollOffset;
    private Gardener m_session;
    private GardenLevel m_level;

    /// <summary>
    /// Horizontal spacing in pixels between repeated level icons, one entry per slot. For example,
    /// slot 1 at level 3 draws icons at x offsets 0, 50 and 100.
    /// </summary>
    private int[] m_icos = new int[] { 16, 50, 7, 100 };
    /// <summary>
    /// Four slot positions laid out as a diamond: index 0 top, 1 right, 2 bottom, 3 left. With
    /// originOffset added, slot 0 sits at (1053, 519). Thumbnails are drawn at these positions as
    /// stored, while the key hints add layoutOffset to slot 0.
    /// </summary>
    private Vector2[] m_inventoryPositions = new Vector2[] { originOffset + new Vector2(880, 607), originOffset + new Vector2(940, 645),
        originOffset + new Vector2(880, 689),  originOffset + new Vector2(820, 645)};
    /// <summary>
    /// Draws the selection frame 2 pixels above its slot.
    /// </summary>
    private Vector2 m_inventorySelectionOffset = new Vector2(0.0f, -2.0f);

    /// <summary>
    /// These are static, so each LoadContent call replaces them for every instance. m_slotIcons
    /// collects them by slot index for DrawAttack.
    /// </summary>
    private static Texture2D ms_slotIcon0;
    private static Texture2D ms_slotIcon1;
    private static Texture2D ms_slotIcon2;
    private static Texture2D ms_slotIcon3;
    private Texture2D[] m_slotIcons;
    private Texture2D m_whiteArrow;
    private Texture2D m_whiteRedArrow;
    private Texture2D m_pressYtoOpenInventory;

    private Color m_colorWhite = Color.White;

    /// <summary>
    /// Mutable copy: DrawAttack overwrites its green channel on every frame the active item is
    /// busy.
    /// </summary>
    private Color m_colorYellow = new Color(255, 255, 10);
    private Color m_colorLawn = Color.LawnGreen;
    private Color m_colorRed = Color.Red;

    /// <summary>
    /// Public statics loaded in LoadContent. The asset name for each comes from the session state's
    /// GetHint.
    /// </summary>
    public static Texture2D keyHintUp;
    public static Texture2D keyHintDown;

    public static Texture2D keyHintLeft;
    public static Texture2D keyHintRight;
    public static Texture2D infoIcon;
    public static Texture2D startIcon;

    /// <summary>
    /// Frame drawn over the active slot.
    /// </summary>
    private Texture2D m_selection;

    /// <summary>
    /// Keeps the screen and session and loads nothing, so LoadContent must still be called before
    /// Draw.
    /// </summary>
    public GameHud(Base.GameScreen scrn, Gardener parent)
    {
        m_screen = scrn;
        m_session = parent;
        m_level = parent.GetCurrentScene();
    }

    public void LoadContent()
    {
        // Loads every font and texture the draw methods use. The hint textures depend on what
        // GetHint returns at the moment of this call.
        m_font = ServiceLocator.GetContentManager().Load<SpriteFont>("Fonts/Hud_Font");

        m_smallFont = ServiceLocator.GetContentManager().Load<SpriteFont>("Fonts/Hud_Font_small");
        // Index 0 is the shadow texture. DrawHp picks an entry by the session's stage level, so
        // that level must stay within 0..4, and it uses entry 0's height for every fill.
        m_hpbarColors = new Texture2D[5];
        m_hpbarColors[0] = ServiceLocator.GetContentManager().Load<Texture2D>("Environment_Rendering/hpbars/hpbarShadow");
        m_hpbarColors[1] = ServiceLocator.GetContentManager().Load<Texture2D>("Environment_Rendering/hpbars/hpbarGreen");
        m_hpbarColors[2] = ServiceLocator.GetContentManager().Load<Texture2D>("Environment_Rendering/hpbars/hpbarRed");
        m_hpbarColors[3] = ServiceLocator.GetContentManager().Load<Texture2D>("Environment_Rendering/hpbars/hpbarBlue");
        m_hpbarColors[4] = ServiceLocator.GetContentManager().Load<Texture2D>("Environment_Rendering/hpbars/hpbarWhite");

        m_hpbar = ServiceLocator.GetContentManager().Load<Texture2D>("Environment_Rendering/hud/hpbar");
        m_hudBG = ServiceLocator.GetContentManager().Load<Texture2D>("Environment_Rendering/hud/hud");
        m_pulseIcon = ServiceLocator.GetContentManager().Load<Texture2D>(StringTable.GetString(2071816733));

        ms_slotIcon0 = ServiceLocator.GetContentManager().Load<Texture2D>(StringTable.GetString(2071816767));
        ms_slotIcon1 = ServiceLocator.GetContentManager().Load<Texture2D>(StringTable.GetString(2071816777));
        ms_slotIcon2 = ServiceLocator.GetContentManager().Load<Texture2D>(StringTable.GetString(2071816800));
        ms_slotIcon3 = ServiceLocator.GetContentManager().Load<Texture2D>(StringTable.GetString(2071815612));
        // Order matches the slot indices 0..3 that DrawAttack uses.
        m_slotIcons = new Texture2D[] { ms_slotIcon0, ms_slotIcon1, ms_slotIcon2, ms_slotIcon3 };

        m_selection = ServiceLocator.GetContentManager().Load<Texture2D>("Environment_Rendering/hud/selection");

        // GetHint supplies an asset path for each AssetId. The textures stay fixed after this call
        // until LoadContent runs again.
        keyHintUp = ServiceLocator.GetContentManager().Load<Texture2D>(ServiceLocator.GetSessionState().GetHint(AssetId.KeyUp));
        keyHintDown = ServiceLocator.GetContentManager().Load<Texture2D>(ServiceLocator.GetSessionState().GetHint(AssetId.KeyDown));
        keyHintLeft = ServiceLocator.GetContentManager().Load<Texture2D>(ServiceLocator.GetSessionState().GetHint(AssetId.KeyLeft));
        keyHintRight = ServiceLocator.GetContentManager().Load<Texture2D>(ServiceLocator.GetSessionState().GetHint(AssetId.KeyRight));
        infoIcon = ServiceLocator.GetContentManager().Load<Texture2D>(ServiceLocator.GetSessionState().GetHint(AssetId.Info));

        m_pressYtoOpenInventory = ServiceLocator.GetContentManager().Load<Texture2D>(StringTable.GetString(2071815663));
        startIcon = ServiceLocator.GetContentManager().Load<Texture2D>(ServiceLocator.GetSessionState().GetHint(AssetId.Start));

        m_whiteArrow = ServiceLocator.GetContentManager().Load<Texture2D>(StringTable.GetString(2071815429));
        m_whiteRedArrow = ServiceLocator.GetContentManager().Load<Texture2D>(StringTable.GetString(2071815516));
    }

    //---------------- UPDATE PHASE

    public void Update(GameTime gameTime)
    {
        // Advances the controller in each of the four slots: items in Practice mode and tools
        // otherwise. Slots for which the session returns null are skipped.
        for (int i = 0; i < m_inventoryPositions.Length; i++)
        {
            AttackController hndlr = GetSession().GetPlayMode() == PlayMode.Practice
                ? GetSession().GetItem((AttackKind)i)
                : GetSession().GetTool((AttackCategory)i);

            if (hndlr != null)
            {
                hndlr.Update(gameTime);
            }
        }
    }

    public void HandleInput(Base.InputState input)
    {
        if (input == null)
        {
            throw new ArgumentNullException("input");
        }

        // ControllingPlayer is nullable, and reading Value throws InvalidOperationException when
        // the screen has none. The index selects this player's keyboard and pad; the mouse state
        // is shared.
        int playerIndex = (int)m_screen.ControllingPlayer.Value;
        KeyboardState keyboardState = input.CurrentKeyboardStates[playerIndex];
        MouseState mouseState = input.CurrentMouseState;
        GamePadState gamePadState = input.CurrentGamePadStates[playerIndex];

        // Must run before the fields below are overwritten, since it compares the new states with
        // the previous ones.
        HandleInputMouse(ref keyboardState, ref mouseState, ref gamePadState);

        m_keyboardState = keyboardState;
        m_mouseState = mouseState;
        m_gamePadState = gamePadState;
    }

    private void HandleInputMouse(ref KeyboardState currentKeyboardState, ref MouseState currentMouseState, ref GamePadState currentGamePadState)
    {
        // True for key and D-pad picks, so a rejected pick plays sound effect 68. The wheel path
        // clears it.
        bool goodSoundEffect = true;

        // Keyboard binding 11 or D-pad up selects Sword on the frame it is first pressed, and
        // holding it does nothing more. Bindings 12 to 14 follow the same pattern for right, down
        // and left.
        if ((currentKeyboardState.IsKeyDown(KeyMappings.PrimaryKeys[11]) && m_keyboardState.IsKeyUp(KeyMappings.PrimaryKeys[11]))
        || (currentGamePadState.IsButtonDown(Buttons.DPadUp) && m_gamePadState.IsButtonUp(Buttons.DPadUp)))
        {
            SetCurrentFightObject(AttackCategory.Sword, goodSoundEffect);
        }

        if ((currentKeyboardState.IsKeyDown(KeyMappings.PrimaryKeys[12]) && m_keyboardState.IsKeyUp(KeyMappings.PrimaryKeys[12]))
            || (currentGamePadState.IsButtonDown(Buttons.DPadRight) && m_gamePadState.IsButtonUp(Buttons.DPadRight)))
        {
            SetCurrentFightObject(AttackCategory.Fire, goodSoundEffect);
        }

        if ((currentKeyboardState.IsKeyDown(KeyMappings.PrimaryKeys[13]) && m_keyboardState.IsKeyUp(KeyMappings.PrimaryKeys[13]))
        || (currentGamePadState.IsButtonDown(Buttons.DPadDown) && m_gamePadState.IsButtonUp(Buttons.DPadDown)))
        {
            SetCurrentFightObject(AttackCategory.Ice, goodSoundEffect);
        }

        if ((currentKeyboardState.IsKeyDown(KeyMappings.PrimaryKeys[14]) && m_keyboardState.IsKeyUp(KeyMappings.PrimaryKeys[14]))
        || (currentGamePadState.IsButtonDown(Buttons.DPadLeft) && m_gamePadState.IsButtonUp(Buttons.DPadLeft)))
        {
            SetCurrentFightObject(AttackCategory.Bat, goodSoundEffect);
        }

        // Reacts only when the wheel moved since the last call.
        if (currentMouseState.ScrollWheelValue != m_mouseState.ScrollWheelValue)
        {
            var handleType = m_session.GetPlayMode();
            // If a slot is not owned, the offset moves one ViewWidth step in the scroll direction
            // and the loop tries again. It ends once some slot is owned, or after all four slots
            // have been tried without success.
            int attempts = 0;
            while (true) //we always need to select an item
            {
                // Integer division truncates toward zero, and C# % keeps the sign of the left
                // operand, hence the fix below. With W = GameTuning.ViewWidth, a wheel value of 3W
                // and offset 0 give -3; then -3 % 4 = -3, and adding 4 gives slot 1. Any sum
                // strictly between -W and W gives slot 0.
                m_selectedIndex = -(currentMouseState.ScrollWheelValue + m_mouseScrollOffset) / GameTuning.ViewWidth;
                m_selectedIndex %= 4;
                if (m_selectedIndex < 0)
                    m_selectedIndex += 4;

                // Practice checks item ownership and Challenger checks tool ownership. Any other
                // play mode never finds a usable slot and returns after four attempts.
                bool canUseNewFO = 
                    (handleType == PlayMode.Practice && GetSession().HasItem((AttackKind)m_selectedIndex)) ||
                    (handleType == PlayMode.Challenger && GetSession().HasTool((AttackCategory)m_selectedIndex));

                if (canUseNewFO) break; //ok we can use it
                if (++attempts >= 4) return;

                // A rising wheel value lowers the computed index, so adding ViewWidth in that case
                // moves one further slot in the same direction.
                int decalVal = (currentMouseState.ScrollWheelValue > m_mouseState.ScrollWheelValue) ? 1 : -1;
                m_mouseScrollOffset += decalVal * GameTuning.ViewWidth;
            }
            // A slot reached here is owned, so SetCurrentFightObject stays silent only when it is
            // already the active one.
            goodSoundEffect = false;
            SetCurrentFightObject((AttackCategory)m_selectedIndex, goodSoundEffect);
        }
    }

    /// <summary>
    /// Makes the slot with ident's integer value active: as an item in Practice mode and as a tool
    /// otherwise. An already active or unowned slot is left unchanged and plays sound 68 only when
    /// goodSoundEffect is set. A real change always plays sound 69.
    /// </summary>
    private void SetCurrentFightObject(AttackCategory ident, bool goodSoundEffect)
    {
        var handleType = m_session.GetPlayMode();
        if (handleType == PlayMode.Practice)
        {
            // The same integer value picks the item slot.
            AttackKind id = (AttackKind)ident;
            if (GetSession().GetActiveItemSlot() == id)
            {
                if (goodSoundEffect)
                    MusicPlayer.Audio.PlaySoundEffect(68);
                return;
            }

            if (!GetSession().HasItem(id))
            {
                if (goodSoundEffect)
                    MusicPlayer.Audio.PlaySoundEffect(68);
                return;
            }

            GetSession().SetActiveItemSlot(id);
        }
        else
        {
            if (GetSession().GetActiveToolSlot() == ident)
            {
                if (goodSoundEffect)
                    MusicPlayer.Audio.PlaySoundEffect(68);
                return;
            }

            if (!GetSession().HasTool(ident))
            {
                if (goodSoundEffect)
                    MusicPlayer.Audio.PlaySoundEffect(68);
                return;
            }

            GetSession().SetActiveToolSlot(ident);
        }

        MusicPlayer.Audio.PlaySoundEffect(69);
    }

    //---------------- DRAWING PHASE

    public void Draw(GameTime gameTime, bool inFightMode)
    {
        SpriteBatch spriteBatch = GetScreen().ScreenManager.SpriteBatch;

        // One Begin/End pair wraps the whole HUD. With the default deferred sorting, later draws
        // land on top, so the background goes first.
        spriteBatch.Begin();
        // The background's top edge sits at 432 + layoutOffset.Y, which is 507 with the default
        // offset.
        spriteBatch.Draw(m_hudBG, new Rectangle((int)layoutOffset.X, 432 + (int)layoutOffset.Y, m_hudBG.Width, m_hudBG.Height), Color.White);

        DrawHp(spriteBatch, gameTime, inFightMode);
        DrawStamina(spriteBatch);
        DrawArmor(spriteBatch);

        DrawCurrencyValue(spriteBatch);
        DrawTimePlayed(spriteBatch, gameTime, inFightMode);

        // Start hint icon and its label, both placed from labelOrigin with the same layoutOffset
        // and labelOffset.
        spriteBatch.Draw(startIcon, new Rectangle((int)(labelOrigin.X + layoutOffset.X + labelOffset.X), (int)(labelOrigin.Y + layoutOffset.Y + labelOffset.Y), startIcon.Width, startIcon.Height), Color.White);
        spriteBatch.DrawString(m_smallFont, StringTable.GetString(2071794680), labelOrigin + labelSpacing + labelOffset + layoutOffset, Color.White, 0f, Vector2.Zero, textScale, SpriteEffects.None, 1.0f);

        DrawAttack(spriteBatch);
        DrawInventoryItemsSelectables(spriteBatch);

        DrawBossStatus(spriteBatch);
        spriteBatch.End();
    }

    private void DrawBossStatus(SpriteBatch spriteBatch)
    {
        // Shown only in tile state 1, the same state in which DrawArmor draws nothing.
        if (m_session.GetTileState() == 1)
        {
            GardenLevel.IsComplete();
            // Builds the text as label, reached tile count, separator, then open tile count, all
            // from static GardenLevel counters.
            string text = StringTable.GetString(2071815370) + GardenLevel.GetReachedTileCount().ToString() + StringTable.GetString(2071816363) + GardenLevel.GetOpenTileCount().ToString();
            spriteBatch.DrawString(m_font, text, layoutOffset + inventoryOrigin, Color.White, 0, Vector2.Zero, textScale, SpriteEffects.None, 1.0f);
        }
    }

    private void DrawCurrencyValue(SpriteBatch spriteBatch)
    {
        spriteBatch.DrawString(m_smallFont, StringTable.GetString(2071815529), m_currencyValuePos + layoutOffset, Color.White, 0, Vector2.Zero, textScale, SpriteEffects.None, 1.0f);
        string num = GetSession().GetCoins().ToString();
        // Values above 999999999 show as MAX, so the number never exceeds nine digits. GetCoins is
        // read twice: once for the text and once for the check.
        if (GetSession().GetCoins() > 999999999)
            num = "MAX";
        spriteBatch.DrawString(m_font, num + StringTable.GetString(2071815314), scoreValuePosition + layoutOffset, Color.White, 0, Vector2.Zero, textScale, SpriteEffects.None, 1.0f);
    }

    private void DrawTimePlayed(SpriteBatch spriteBatch, GameTime gameTime, bool inFightMode)
    { 
        Color _color = Color.White;
        // Shows inventory fill as used / capacity. When the inventory is full, the text turns red
        // and blinks.
        if (m_session.GetInventory().GetUsedCount() == m_session.GetInventory().GetCapacity())
        {
            _color = Color.Red;
            TimeSpan totalGameTime = gameTime.TotalGameTime;
            // Milliseconds is the sub-second part (0..999) of total game time, so num is 0 in the
            // first half of each second and 1 in the second. The full warning is therefore drawn
            // half the time.
            int num = totalGameTime.Milliseconds / 500;
            if (num % 2 == 0)
                spriteBatch.DrawString(m_font, StringTable.GetString(2071815306), timerOrigin + layoutOffset, _color, 0, Vector2.Zero, textScale, SpriteEffects.None, 1.0f);
        }
        else
        {
            spriteBatch.DrawString(m_font, m_session.GetInventory().GetUsedCount().ToString(), timerOrigin + layoutOffset, _color, 0, Vector2.Zero, textScale, SpriteEffects.None, 1.0f);
            // Separator and capacity use fixed offsets of 24 and 37 pixels from the used count.
            spriteBatch.DrawString(m_font, StringTable.GetString(2071815303), timerOrigin + new Vector2(24.0f, 0) + layoutOffset, _color, 0, Vector2.Zero, textScale, SpriteEffects.None, 1.0f);
            spriteBatch.DrawString(m_font, m_session.GetInventory().GetCapacity().ToString(), timerOrigin + new Vector2(37.0f, 0) + layoutOffset, _color, 0, Vector2.Zero, textScale, SpriteEffects.None, 1.0f);
        }

        spriteBatch.Draw(infoIcon, new Rectangle((int)(timerOrigin.X + layoutOffset.X + timerIconOffset.X), (int)(timerOrigin.Y + layoutOffset.Y + timerIconOffset.Y), infoIcon.Width, infoIcon.Height), Color.White);
        spriteBatch.DrawString(m_smallFont, StringTable.GetString(2071815359), timerOrigin + timerLabelOffset + timerIconOffset + layoutOffset, Color.White, 0, Vector2.Zero, textScale, SpriteEffects.None, 1.0f);

        // Tutorial prompt for opening the inventory. It appears only in fight mode at help step
        // Tuto_6_PreInventory and blinks with the same half-second phase.
        if (inFightMode && (int)m_session.GetHelpMode() <= 8)
        {
            if (gameTime.TotalGameTime.Milliseconds / 500 % 2 == 0
                && m_session.GetHelpMode() == EHelpMode.Tuto_6_PreInventory)
            {
                spriteBatch.Draw(m_pressYtoOpenInventory, new Rectangle((int)(timerOrigin.X + layoutOffset.X + tutorialOffset.X), (int)(timerOrigin.Y + layoutOffset.Y + tutorialOffset.Y), m_pressYtoOpenInventory.Width, m_pressYtoOpenInventory.Height), Color.White);
                spriteBatch.DrawString(m_font, StringTable.GetString(2071815343), timerOrigin + layoutOffset + tutorialOffset + new Vector2(-50f, -60f), Color.White, 0, Vector2.Zero, textScale, SpriteEffects.None, 1.0f);
            }
        }
    }

    private void DrawAttack(SpriteBatch spriteBatch)
    {
        // Challenger mode shows a fixed yellow label instead of level icons.
        if (m_session.GetPlayMode() == PlayMode.Challenger)
        {
            spriteBatch.DrawString(m_smallFont, StringTable.GetString(2071815415), bonusOrigin + new Vector2(0.0f, 4.0f) + layoutOffset, Color.Yellow, 0, Vector2.Zero, textScale, SpriteEffects.None, 1.0f);
        }
        else if (m_session.GetActiveItem().IsBusy())
        {
            // The green channel follows the wall-clock millisecond: 0 ms gives 0, 500 ms gives
            // 127, 999 ms gives 254. The text therefore fades from red toward yellow once per
            // second.
            m_colorYellow.G = (byte)(DateTime.Now.Millisecond * (255.0f / 1000.0f));
            spriteBatch.DrawString(m_smallFont, StringTable.GetString(2071815193), bonusOrigin + new Vector2(0.0f, 4.0f) + layoutOffset, m_colorYellow, 0, Vector2.Zero, textScale, SpriteEffects.None, 1.0f);
        }
        else
        {
            int curIdx = (int)GetSession().GetActiveItemSlot();
            // Draws one icon per sequence level of the active item, spaced by m_icos for its slot.
            // curIdx must be 0..3 for both arrays.
            int count = m_session.GetActiveItem().GetSequence().GetLevel();
            for (int i = 0; i < count; i++)
            {
                spriteBatch.Draw(m_slotIcons[curIdx], bonusOrigin + new Vector2(i * m_icos[curIdx], 0.0f) + layoutOffset, Color.White);
            }
        }
    }

    private void DrawHp(SpriteBatch spriteBatch, GameTime gameTime, bool inFightMode)
    {
        // The filled width scales barWidth by energy over max energy and truncates: 30 of 120
        // gives 112 pixels.
        int widthOfHpActive = (int)(barWidth * GetSession().GetEnergy() / GetSession().GetMaxEnergy());
        Rectangle bgPos = new Rectangle(barOrigin.X + (int)layoutOffset.X, barOrigin.Y + (int)layoutOffset.Y, barWidth, m_hpbar.Height);
        spriteBatch.Draw(m_hpbar, bgPos, Color.White);

        Rectangle hpPosActive = new Rectangle(barOrigin.X + (int)layoutOffset.X, barOrigin.Y + (int)layoutOffset.Y, widthOfHpActive, m_hpbarColors[0].Height);
        // The fill texture is chosen by stage level, and m_colorWhite leaves it untinted.
        spriteBatch.Draw(m_hpbarColors[GetSession().GetStageLevel()], hpPosActive, m_colorWhite);

        int textMargin = 50;
        int minTextOffset = 3;
        // The energy number sits 50 pixels left of the fill's end while the fill is wider than 53
        // pixels; otherwise it sits 3 pixels from the bar start. A width of 112 gives 62, and a
        // width of 40 gives 3.
        int textOffset = widthOfHpActive > textMargin + minTextOffset ? widthOfHpActive - textMargin : minTextOffset;
        spriteBatch.DrawString(m_font, ((int)GetSession().GetEnergy()).ToString(), new Vector2(barOrigin.X + textOffset, barOrigin.Y + 5) + layoutOffset, Color.White, 0, Vector2.Zero, textScale, SpriteEffects.None, 1.0f);
    }

    private void DrawArmor(SpriteBatch spriteBatch)
    {
        // Nothing is drawn here in tile state 1, where DrawBossStatus takes over.
        if (GetSession().GetTileState() == 1)
        {
            return;
        }

        string strdisplay = string.Empty;
        Color color = Color.White;
        // The distance block is drawn only when GetFirstUnsetIndex returns something other than
        // -1.
        if (GardenLevel.GetFirstUnsetIndex() != -1)
        {
            strdisplay = ((int)GetSession().GetDistance()).ToString() + StringTable.GetString(2071815178);
            // Green right after a tile state change. Otherwise red when the distance grew since
            // the previous value, and green when it stayed the same or shrank.
            if (GetSession().GetTileState() != GetSession().GetPreviousTileState())
            {
                color = m_colorLawn;
            }
            else
            {
                color = GetSession().GetDistance() > GetSession().GetPreviousDistance() ? m_colorRed : m_colorLawn;
            }

            spriteBatch.DrawString(m_smallFont, StringTable.GetString(2071815173), labelOrigin + layoutOffset + new Vector2(-25, 0), Color.White, 0, Vector2.Zero, textScale, SpriteEffects.None, 1.0f);
            spriteBatch.DrawString(m_smallFont, strdisplay, labelOrigin + layoutOffset + valueOffset, color, 0, Vector2.Zero, smallTextScale, SpriteEffects.None, 1.0f);
            // The plain arrow is used unless the vertical direction is Up, which uses the other
            // arrow texture. Both are mirrored unless facing right.
            if (GetSession().GetVerticalDirection() != EVert.Up)
            {
                var spriteEffects = GetSession().GetHorizontalDirection() == EHor.Right ? SpriteEffects.None : SpriteEffects.FlipHorizontally;
                spriteBatch.Draw(m_whiteArrow, labelOrigin + layoutOffset + m_attackPos + arrowInset, null, Color.White, 0f, Vector2.Zero, 1f, spriteEffects, 0);
            }
            else
            {
                var spriteEffects = GetSession().GetHorizontalDirection() == EHor.Right ? SpriteEffects.None : SpriteEffects.FlipHorizontally;
                spriteBatch.Draw(m_whiteRedArrow, labelOrigin + layoutOffset + m_attackPos + arrowInset, null, Color.White, 0f, Vector2.Zero, 1f, spriteEffects, 0);
            }
        }
    }

    private void DrawInventoryItemsSelectables(SpriteBatch spriteBatch)
    {
        for (int i = 0; i < m_inventoryPositions.Length; i++)
        {
            AttackController controller = GetSession().GetPlayMode() == PlayMode.Practice
                ? GetSession().GetItem((AttackKind)i)
                : GetSession().GetTool((AttackCategory)i);
            if (controller != null)
            {
                // The thumbnail comes from the controller's sequence cast to
                // Base.IDescriptibleBase, and the cast throws if the sequence does not implement
                // it.
                spriteBatch.Draw(((Base.IDescriptibleBase)controller.GetSequence()).GetThumbnail(), m_inventoryPositions[i], Color.White);
            }
        }

        // In Practice the active item slot passes through AttackCategory to reach an int. The
        // result indexes m_inventoryPositions, so it must be 0..3.
        int indexSelection = (int)(GetSession().GetPlayMode() == PlayMode.Practice ? (AttackCategory)GetSession().GetActiveItemSlot() : GetSession().GetActiveToolSlot());

        spriteBatch.Draw(m_selection, m_inventoryPositions[indexSelection] + m_inventorySelectionOffset, Color.White);

        // Keyboard players see four half-size key hints around slot 0, and pad players see one
        // full-size hint there.
        if (Base.InputState.ms_usingKeyboard)
        {
            spriteBatch.Draw(keyHintUp, new Rectangle((int)m_inventoryPositions[0].X + (int)layoutOffset.X + 26,
                                                          (int)m_inventoryPositions[0].Y + (int)layoutOffset.Y - 23,
                                                          (int)(keyHintUp.Width * 0.5f),
                                                          (int)(keyHintUp.Height * 0.5f)),
                                                          Color.White);

            spriteBatch.Draw(keyHintDown, new Rectangle((int)m_inventoryPositions[0].X + (int)layoutOffset.X + 52,
                                                          (int)m_inventoryPositions[0].Y + (int)layoutOffset.Y - 11,
                                                          (int)(keyHintDown.Width * 0.5f),
                                                          (int)(keyHintDown.Height * 0.5f)),
                                                          Color.White);

            spriteBatch.Draw(keyHintLeft, new Rectangle((int)m_inventoryPositions[0].X + (int)layoutOffset.X + 26,
                                                          (int)m_inventoryPositions[0].Y + (int)layoutOffset.Y - 3,
                                                          (int)(keyHintLeft.Width * 0.5f),
                                                          (int)(keyHintLeft.Height * 0.5f)),
                                                          Color.White);

            spriteBatch.Draw(keyHintRight, new Rectangle((int)m_inventoryPositions[0].X + (int)layoutOffset.X - 2,
                                                          (int)m_inventoryPositions[0].Y + (int)layoutOffset.Y - 12,
                                                          (int)(keyHintRight.Width * 0.5f),
                                                          (int)(keyHintRight.Height * 0.5f)),
                                                          Color.White);
        }
        else
            spriteBatch.Draw(keyHintUp, new Rectangle((int)m_inventoryPositions[0].X + (int)layoutOffset.X + 12,
                                                            (int)m_inventoryPositions[0].Y + (int)layoutOffset.Y - 17,
                                                            keyHintUp.Width,
                                                            keyHintUp.Height),
                                                            Color.White);
    }

    private void DrawStamina(SpriteBatch spriteBatch)
    {
        // Hidden below 1 energy, which also keeps the ratio below from dividing by zero.
        if (GetSession().GetEnergy() < 1d)
        {
            return;
        }

        float val = 0.5f;
        double ratio = GetSession().GetMaxEnergy() / GetSession().GetEnergy();
        // A ratio above 4 means energy is under a quarter of max. The wall-clock millisecond
        // drives the scale within each second. The fast branch goes from 1.5 down to about 0.5
        // (cos of 0 to 3 radians), and the slow branch from 0.65 down to about 0.58. Each jumps
        // back at the next second.
        if (ratio > 4d)
        {
            val = (float)Math.Cos(DateTime.Now.Millisecond * 0.003f) * 0.5f + 1f;
        }
        else
        {
            val = (float)Math.Cos(DateTime.Now.Millisecond * 0.001f) * 0.15f + .5f;
        }

        // Origin at the texture center makes the scale grow around pulseIconPosition.
        Vector2 iconOrigin = new Vector2(m_pulseIcon.Width * .5f, m_pulseIcon.Height * .5f);
        spriteBatch.Draw(m_pulseIcon, new Vector2(pulseIconPosition.X + (int)layoutOffset.X, pulseIconPosition.Y + (int)layoutOffset.Y), null, Color.White, 0, iconOrigin, val, SpriteEffects.None, 0.0f);
    }

    //---------------- CLASS GETTERS

    public Base.GameScreen GetScreen()
    {
        return m_screen;
    }

    /// <summary>
    /// Session passed to the constructor; the input and draw methods read every game value through
    /// it.
    /// </summary>
    public Gardener GetSession()
    {
        return m_session;
    }
}
