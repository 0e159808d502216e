/*
 * Shows paged help and tutorial pop-ups over gameplay, and decides when each page should appear.
 * Static entry points read the gardener's help mode and per-mode HelpFlag array, advance the mode,
 * hide tutorial barrier rows, and push a HelpPagesScreen through OpenHelpScreen. Other static
 * checks only set GameplayScreen.ms_displayGardenHelp for later display, using static counters
 * shared by every instance. An instance picks its FrameSet by mode index, loads its textures in
 * LoadContent, and draws one page per frame. Its menu entries either advance the page or close the
 * screen and update flags.
 */
using Base;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using TreasureHunt;

/// <summary>
/// Popup menu screen whose content is fixed at construction by the help mode; the page index is the
/// only part that changes while it is open.
/// </summary>
internal sealed class HelpPagesScreen : MenuScreen
{
    /// <summary>
    /// Set true when a help screen is closed through ChangeActive, and set false by
    /// IsConfirmPressed whenever no confirm input is down.
    /// </summary>
    public static bool tutorialExited = false;
    /// <summary>
    /// Tutorial mode for each world, read by GetTutorialMode; there are five entries, so only world
    /// ids 0 to 4 are valid.
    /// </summary>
    private static EHelpMode[] m_gameplayHelpAppearance = new EHelpMode[]
    {
        EHelpMode.Tuto_1_PreShop,
        EHelpMode.Tuto_1_PreShop,
        EHelpMode.Tuto_1_PreShop,
        EHelpMode.Tuto_8_Portal,
        EHelpMode.Death
    };

    /// <summary>
    /// Counts CheckGardenProgress calls made while the visited-blocks tip is enabled; it goes back
    /// to zero when the tip fires or ResetCounters runs.
    /// </summary>
    private static int ms_visitedBlocksTipCount = 0;
    /// <summary>
    /// Scaled by the garden's first unset index before comparison, so it is a per-step amount
    /// rather than a fixed limit.
    /// </summary>
    private static int ms_visitedBlocksTipThreshold = 300;

    /// <summary>
    /// Counts calls made while the tip-man hint is enabled; it restarts at zero after each trigger.
    /// </summary>
    private static int ms_visitManTipCount = 0;
    /// <summary>
    /// Fixed call count for the tip-man hint; unlike the blocks threshold, nothing scales it.
    /// </summary>
    private static int ms_visitManTipThreshold = 1000;

    /// <summary>
    /// Counts belt checks; ShowPreShopHelp and ResetCounters clear it as well as a trigger.
    /// </summary>
    private static int ms_badBeltTipCount = 0;
    /// <summary>
    /// The belt hint can fire on the fifth counted check at the earliest.
    /// </summary>
    private static int ms_badBeltTipThreshold = 5;
    /// <summary>
    /// Player whose help mode and flags the menu entries read and change.
    /// </summary>
    private Gardener m_concernedPlayer;
    /// <summary>
    /// Index into textContent and into the player's flag array; LoadContent and Draw both rely on
    /// it not changing after load.
    /// </summary>
    private EHelpMode m_helpMode;
    /// <summary>
    /// Current page; it must stay below the page count of the selected FrameSet because Draw
    /// indexes every per-page array with it.
    /// </summary>
    private int m_currentLine;
    /// <summary>
    /// One background per page, loaded from the set's Names.
    /// </summary>
    private Texture2D[] m_backgrounds;
    /// <summary>
    /// Optional character image per page; null entries are skipped when drawing.
    /// </summary>
    private Texture2D[] m_backcharacters;
    /// <summary>
    /// Per-page list of overlay images, parallel to the set's Cells positions.
    /// </summary>
    private Texture2D[][] m_overlays;
    private Texture2D m_enter;
    private SpriteFont m_menuFont;
    private SpriteFont m_textFont;
    private SpriteFont m_textBackupFont;

    /// <summary>
    /// Milliseconds left before menu entries are drawn or can be selected; Update counts it down
    /// and it may go below zero.
    /// </summary>
    private int m_remainingDelay;
    /// <summary>
    /// Delay applied only to modes 11 to 28 (see the constructor).
    /// </summary>
    private static int m_delayBeforeDisplay = 1500;
    /// <summary>
    /// Screen position of the page counter text drawn in Draw.
    /// </summary>
    private static Vector2 m_countPos = new Vector2(1100, 600);

    /// <summary>
    /// Page data for every help mode, indexed by the mode's integer value.
    /// </summary>
    FrameSet[] textContent;

    /// <summary>
    /// Builds all page data, then records the player and mode and chooses the input delay and the
    /// opening sound effect.
    /// </summary>
    public HelpPagesScreen(IMenuEntriesLayouter menuLayouter, Gardener concernedPlayer, EHelpMode helpMode)
        : base(menuLayouter)
    {
        // One FrameSet per help mode value from 0 to 28, matching the 29 flags handled by
        // ResetFlags. Within a set every array holds one element per page. Where a set has three
        // backgrounds, the screen shows three pages. The jagged arrays hold one overlay list per
        // page, and each list has the same length as its position list. The strings are looked up
        // again on every construction, through StringTable and the session hints.
        textContent = new FrameSet[]
        {
            new FrameSet(
                new string[] { StringTable.Get(2071808847), StringTable.Get(2071808847), StringTable.Get(2071808847) },
                new string[] { StringTable.Get(2071808667), StringTable.Get(2071808649), StringTable.Get(2071808646) },
                new Vector2[] { new Vector2(190, 280), new Vector2(190, 250), new Vector2(190, 280) },
                new string[] { StringTable.Get(2071808692), StringTable.Get(2071808531), StringTable.Get(2071808578) },
                new Vector2[] { new Vector2(190, 360), new Vector2(190, 330), new Vector2(170, 360) },
                new string[] { StringTable.Get(2071807449), StringTable.Get(2071807474), StringTable.Get(2071807247) },
                new Vector2[] { new Vector2(525, 100), new Vector2(457, 156), new Vector2(655, 115) },
                new string[][] { new string[1], new string[1], new string[1] },
                new Vector2[][]
                {
                    new Vector2[] { new Vector2(0, 0) },
                    new Vector2[] { new Vector2(0, 0) },
                    new Vector2[] { new Vector2(0, 0) }
                }),
            new FrameSet(
                new string[] { StringTable.Get(2071807320), StringTable.Get(2071807349) },
                new string[] { string.Empty, string.Empty },
                new Vector2[] { new Vector2(340, 465), new Vector2(360, 270) },
                new string[] { StringTable.Get(2071807118), StringTable.Get(2071807214) },
                new Vector2[] { new Vector2(340, 465), new Vector2(773, 277) },
                new string[] { null, StringTable.Get(2071807103) },
                new Vector2[] { new Vector2(129, 329), new Vector2(129, 329) },
                new string[][] { new string[1], new string[] { ServiceLocator.GetSessionState().GetHint(AssetId.GuillemetOpen) } },
                new Vector2[][]
                {
                    new Vector2[] { new Vector2(158, 522) },
                    new Vector2[] { new Vector2(158, 522) }
                }),
            new FrameSet(
                new string[] { StringTable.Get(2071808847) },
                new string[] { StringTable.Get(2071807880) },
                new Vector2[] { new Vector2(190, 280) },
                new string[] { StringTable.Get(2071807879) },
                new Vector2[] { new Vector2(190, 360) },
                new string[] { StringTable.Get(2071807789) },
                new Vector2[] { new Vector2(920, 322) },
                new string[][] { new string[1] },
                new Vector2[][] { new Vector2[] { new Vector2(0, 0) } }),
            new FrameSet(
                new string[] { StringTable.Get(2071808847), StringTable.Get(2071808847) },
                new string[] { string.Empty, StringTable.Get(2071807815) },
                new Vector2[] { new Vector2(190, 280), new Vector2(190, 280) },
                new string[] { StringTable.Get(2071807854), StringTable.Get(2071807625) },
                new Vector2[] { new Vector2(190, 280), new Vector2(190, 360) },
                new string[] { null, StringTable.Get(2071807518) },
                new Vector2[] { new Vector2(0, 0), new Vector2(790, 290) },
                new string[][] { new string[1], new string[1] },
                new Vector2[][]
                {
                    new Vector2[] { new Vector2(0, 0) },
                    new Vector2[] { new Vector2(0, 0) }
                }),
            new FrameSet(
                new string[] { StringTable.Get(2071807320) },
                new string[] { string.Empty },
                new Vector2[] { new Vector2(340, 455) },
                new string[] { StringTable.Get(2071807528) },
                new Vector2[] { new Vector2(340, 455) },
                new string[1],
                new Vector2[] { new Vector2(0, 0) },
                new string[][] { new string[1] },
                new Vector2[][] { new Vector2[] { new Vector2(0, 0) } }),
            new FrameSet(
                new string[] { StringTable.Get(2071808847) },
                new string[] { StringTable.Get(2071806337) },
                new Vector2[] { new Vector2(190, 280) },
                new string[] { StringTable.Get(2071806385) },
                new Vector2[] { new Vector2(190, 400) },
                new string[1],
                new Vector2[] { new Vector2(0, 0) },
                new string[][] { new string[1] },
                new Vector2[][] { new Vector2[] { new Vector2(0, 0) } }),
            new FrameSet(
                new string[] { StringTable.Get(2071806213) },
                new string[] { string.Empty },
                new Vector2[] { new Vector2(190, 280) },
                new string[] { StringTable.Get(2071806288) },
                new Vector2[] { new Vector2(680, 280) },
                new string[] { StringTable.Get(2071806088) },
                new Vector2[] { new Vector2(129, 329) },
                new string[][] { new string[] { ServiceLocator.GetSessionState().GetHint(AssetId.GuillemetOpen) } },
                new Vector2[][] { new Vector2[] { new Vector2(158, 522) } }),
            new FrameSet(
                new string[] { StringTable.Get(2071806213), StringTable.Get(2071808847) },
                new string[] { string.Empty, StringTable.Get(2071806117) },
                new Vector2[] { new Vector2(190, 280), new Vector2(190, 280) },
                new string[] { StringTable.Get(2071806167), StringTable.Get(2071806028) },
                new Vector2[] { new Vector2(190, 280), new Vector2(190, 360) },
                new string[] { null, StringTable.Get(2071806885) },
                new Vector2[] { new Vector2(0, 0), new Vector2(650, 320) },
                new string[][] { new string[1], new string[1] },
                new Vector2[][]
                {
                    new Vector2[] { new Vector2(0, 0) },
                    new Vector2[] { new Vector2(0, 0) }
                }),
            new FrameSet(
                new string[] { StringTable.Get(2071806965) },
                new string[] { string.Empty },
                new Vector2[] { new Vector2(750, 80) },
                new string[] { StringTable.Get(2071806725) },
                new Vector2[] { new Vector2(750, 80) },
                new string[1],
                new Vector2[] { new Vector2(0, 0) },
                new string[][] { new string[1] },
                new Vector2[][] { new Vector2[] { new Vector2(0, 0) } }),
            new FrameSet(
                new string[1],
                new string[] { string.Empty },
                new Vector2[] { new Vector2(190, 280) },
                new string[1],
                new Vector2[] { new Vector2(190, 280) },
                new string[1],
                new Vector2[] { new Vector2(0, 0) },
                new string[][] { new string[1] },
                new Vector2[][] { new Vector2[] { new Vector2(0, 0) } }),
            new FrameSet(
                new string[]
                {
                    StringTable.Get(2071808847), StringTable.Get(2071808847), StringTable.Get(2071808847), StringTable.Get(2071808847),
                    StringTable.Get(2071808847), StringTable.Get(2071808847), StringTable.Get(2071808847)
                },
                new string[]
                {
                    StringTable.Get(2071806624), StringTable.Get(2071806667), string.Empty, StringTable.Get(2071806709),
                    StringTable.Get(2071806692), StringTable.Get(2071806494), StringTable.Get(2071806525)
                },
                new Vector2[]
                {
                    new Vector2(300, 300), new Vector2(300, 250), new Vector2(300, 250), new Vector2(150, 250),
                    new Vector2(300, 250), new Vector2(350, 150), new Vector2(200, 250)
                },
                new string[]
                {
                    StringTable.Get(2071806497), StringTable.Get(2071806561), StringTable.Get(2071813581), StringTable.Get(2071813458),
                    StringTable.Get(2071813318), StringTable.Get(2071814034), StringTable.Get(2071813648)
                },
                new Vector2[]
                {
                    new Vector2(300, 380), new Vector2(300, 330), new Vector2(300, 330), new Vector2(150, 330),
                    new Vector2(300, 330), new Vector2(150, 250), new Vector2(200, 330)
                },
                new string[] { null, null, null, StringTable.Get(2071812396), StringTable.Get(2071812423), StringTable.Get(2071812254), null },
                new Vector2[]
                {
                    new Vector2(900, 170), new Vector2(900, 170), new Vector2(900, 170), new Vector2(755, 227),
                    new Vector2(900, 170), new Vector2(655, 230), new Vector2(900, 170)
                },
                new string[][]
                {
                    new string[1],
                    new string[] { ServiceLocator.GetSessionState().GetHint(AssetId.TC16) },
                    new string[1],
                    new string[] { ServiceLocator.GetSessionState().GetHint(AssetId.TC6) },
                    new string[1],
                    new string[1],
                    new string[1]
                },
                new Vector2[][]
                {
                    new Vector2[] { new Vector2(0, 0) },
                    new Vector2[] { new Vector2(700, 385) },
                    new Vector2[] { new Vector2(0, 0) },
                    new Vector2[] { new Vector2(668, 329) },
                    new Vector2[] { new Vector2(0, 0) },
                    new Vector2[] { new Vector2(0, 0) },
                    new Vector2[] { new Vector2(0, 0) }
                }),
            new FrameSet(
                new string[] { StringTable.Get(2071812266) },
                new string[] { StringTable.Get(2071812347) },
                new Vector2[] { new Vector2(190, 280) },
                new string[] { StringTable.Get(2071812343) },
                new Vector2[] { new Vector2(190, 360) },
                new string[1],
                new Vector2[] { new Vector2(0, 0) },
                new string[][] { new string[1] },
                new Vector2[][] { new Vector2[] { new Vector2(0, 0) } }),
            new FrameSet(
                new string[] { StringTable.Get(2071813007), StringTable.Get(2071813085), StringTable.Get(2071813085) },
                new string[] { StringTable.Get(2071813098), string.Empty, string.Empty },
                new Vector2[] { new Vector2(680, 140), new Vector2(190, 280), new Vector2(190, 280) },
                new string[] { StringTable.Get(2071812885), StringTable.Get(2071812792), StringTable.Get(2071812727) },
                new Vector2[] { new Vector2(680, 220), new Vector2(190, 300), new Vector2(190, 300) },
                new string[3],
                new Vector2[] { new Vector2(900, 170), new Vector2(900, 170), new Vector2(900, 170) },
                new string[][] { new string[1], new string[1], new string[1] },
                new Vector2[][]
                {
                    new Vector2[] { new Vector2(0, 0) },
                    new Vector2[] { new Vector2(0, 0) },
                    new Vector2[] { new Vector2(0, 0) }
                }),
            new FrameSet(
                new string[] { StringTable.Get(2071812266) },
                new string[] { StringTable.Get(2071811519) },
                new Vector2[] { new Vector2(190, 280) },
                new string[] { StringTable.Get(2071811495) },
                new Vector2[] { new Vector2(190, 360) },
                new string[1],
                new Vector2[] { new Vector2(0, 0) },
                new string[][] { new string[1] },
                new Vector2[][] { new Vector2[] { new Vector2(0, 0) } }),
            new FrameSet(
                new string[] { StringTable.Get(2071812266) },
                new string[] { StringTable.Get(2071811330) },
                new Vector2[] { new Vector2(190, 280) },
                new string[] { StringTable.Get(2071811381) },
                new Vector2[] { new Vector2(190, 360) },
                new string[] { StringTable.Get(2071811306) },
                new Vector2[] { new Vector2(880, 300) },
                new string[][] { new string[1] },
                new Vector2[][] { new Vector2[] { new Vector2(0, 0) } }),
            new FrameSet(
                new string[] { StringTable.Get(2071812266) },
                new string[] { StringTable.Get(2071811130) },
                new Vector2[] { new Vector2(190, 250) },
                new string[] { StringTable.Get(2071811159) },
                new Vector2[] { new Vector2(590, 320) },
                new string[] { StringTable.Get(2071811865) },
                new Vector2[] { new Vector2(190, 320) },
                new string[][] { new string[1] },
                new Vector2[][] { new Vector2[] { new Vector2(190, 320) + new Vector2(27, 200) } }),
            new FrameSet(
                new string[] { StringTable.Get(2071812266) },
                new string[] { StringTable.Get(2071811881) },
                new Vector2[] { new Vector2(190, 280) },
                new string[] { StringTable.Get(2071811932) },
                new Vector2[] { new Vector2(190, 360) },
                new string[] { StringTable.Get(2071811807) },
                new Vector2[] { new Vector2(760, 280) },
                new string[][] { new string[] { ServiceLocator.GetSessionState().GetHint(AssetId.TC7) } },
                new Vector2[][] { new Vector2[] { new Vector2(760, 280) + new Vector2(10, 42) } }),
            new FrameSet(
                new string[] { StringTable.Get(2071812266) },
                new string[] { StringTable.Get(2071811817) },
                new Vector2[] { new Vector2(190, 280) },
                new string[] { StringTable.Get(2071811614) },
                new Vector2[] { new Vector2(190, 360) },
                new string[1],
                new Vector2[] { new Vector2(0, 0) },
                new string[][] { new string[1] },
                new Vector2[][] { new Vector2[] { new Vector2(0, 0) } }),
            new FrameSet(
                new string[] { StringTable.Get(2071812266) },
                new string[] { StringTable.Get(2071811817) },
                new Vector2[] { new Vector2(190, 280) },
                new string[] { StringTable.Get(2071811683) },
                new Vector2[] { new Vector2(190, 360) },
                new string[1],
                new Vector2[] { new Vector2(0, 0) },
                new string[][] { new string[1] },
                new Vector2[][] { new Vector2[] { new Vector2(0, 0) } }),
            new FrameSet(
                new string[] { StringTable.Get(2071812266) },
                new string[] { StringTable.Get(2071811817) },
                new Vector2[] { new Vector2(190, 280) },
                new string[] { StringTable.Get(2071810353) },
                new Vector2[] { new Vector2(190, 360) },
                new string[1],
                new Vector2[] { new Vector2(0, 0) },
                new string[][] { new string[1] },
                new Vector2[][] { new Vector2[] { new Vector2(0, 0) } }),
            new FrameSet(
                new string[] { StringTable.Get(2071808847) },
                new string[] { StringTable.Get(2071810271) },
                new Vector2[] { new Vector2(190, 280) },
                new string[] { StringTable.Get(2071810254) },
                new Vector2[] { new Vector2(190, 360) },
                new string[1],
                new Vector2[] { new Vector2(0, 0) },
                new string[][] { new string[1] },
                new Vector2[][] { new Vector2[] { new Vector2(0, 0) } }),
            new FrameSet(
                new string[] { StringTable.Get(2071812266) },
                new string[] { StringTable.Get(2071810131) },
                new Vector2[] { new Vector2(190, 280) },
                new string[] { StringTable.Get(2071810119) },
                new Vector2[] { new Vector2(190, 360) },
                new string[1],
                new Vector2[] { new Vector2(0, 0) },
                new string[][] { new string[1] },
                new Vector2[][] { new Vector2[] { new Vector2(0, 0) } }),
            new FrameSet(
                new string[] { StringTable.Get(2071811008) },
                new string[] { StringTable.Get(2071810847) },
                new Vector2[] { new Vector2(190, 280) },
                new string[] { StringTable.Get(2071810865) },
                new Vector2[] { new Vector2(190, 360) },
                new string[1],
                new Vector2[] { new Vector2(900, 170) },
                new string[][]
                {
                    new string[]
                    {
                        ServiceLocator.GetSessionState().GetHint(AssetId.GItem11),
                        ServiceLocator.GetSessionState().GetHint(AssetId.GItem12),
                        ServiceLocator.GetSessionState().GetHint(AssetId.GItem13),
                        ServiceLocator.GetSessionState().GetHint(AssetId.GItem14)
                    }
                },
                new Vector2[][]
                {
                    new Vector2[] { new Vector2(592, 446), new Vector2(622, 446), new Vector2(652, 446), new Vector2(682, 446) }
                }),
            new FrameSet(
                new string[] { StringTable.Get(2071810755) },
                new string[] { StringTable.Get(2071810577) },
                new Vector2[] { new Vector2(290, 180) },
                new string[] { StringTable.Get(2071810562) },
                new Vector2[] { new Vector2(290, 260) },
                new string[1],
                new Vector2[] { new Vector2(0, 0) },
                new string[][] { new string[] { ServiceLocator.GetSessionState().GetHint(AssetId.TC6) } },
                new Vector2[][] { new Vector2[] { new Vector2(521, 400) } }),
            new FrameSet(
                new string[] { StringTable.Get(2071812266) },
                new string[] { StringTable.Get(2071817490) },
                new Vector2[] { new Vector2(190, 280) },
                new string[] { StringTable.Get(2071817535) },
                new Vector2[] { new Vector2(190, 360) },
                new string[] { StringTable.Get(2071817364) },
                new Vector2[] { new Vector2(846, 360) },
                new string[][] { new string[1] },
                new Vector2[][] { new Vector2[] { new Vector2(0, 0) } }),
            new FrameSet(
                new string[] { StringTable.Get(2071812266) },
                new string[] { StringTable.Get(2071817390) },
                new Vector2[] { new Vector2(190, 280) },
                new string[] { StringTable.Get(2071817408) },
                new Vector2[] { new Vector2(190, 360) },
                new string[1],
                new Vector2[] { new Vector2(0, 0) },
                new string[][] { new string[1] },
                new Vector2[][] { new Vector2[] { new Vector2(0, 0) } }),
            new FrameSet(
                new string[] { StringTable.Get(2071812266) },
                new string[] { StringTable.Get(2071818113) },
                new Vector2[] { new Vector2(350, 280) },
                new string[] { StringTable.Get(2071818166) },
                new Vector2[] { new Vector2(350, 360) },
                new string[1],
                new Vector2[] { new Vector2(0, 0) },
                new string[][] { new string[1] },
                new Vector2[][] { new Vector2[] { new Vector2(0, 0) } }),
            new FrameSet(
                new string[] { StringTable.Get(2071812266) },
                new string[] { StringTable.Get(2071818010) },
                new Vector2[] { new Vector2(750, 280) },
                new string[] { StringTable.Get(2071817999) },
                new Vector2[] { new Vector2(750, 360) },
                new string[] { StringTable.Get(2071817908) },
                new Vector2[] { new Vector2(190, 320) },
                new string[][] { new string[] { ServiceLocator.GetSessionState().GetHint(AssetId.GItem8) } },
                new Vector2[][] { new Vector2[] { new Vector2(190, 320) + new Vector2(39, 169) } }),
            new FrameSet(
                new string[] { StringTable.Get(2071812266) },
                new string[] { StringTable.Get(2071817934) },
                new Vector2[] { new Vector2(350, 280) },
                new string[] { StringTable.Get(2071817953) },
                new Vector2[] { new Vector2(350, 360) },
                new string[] { StringTable.Get(2071816627) },
                new Vector2[] { new Vector2(125, 250) },
                new string[][] { new string[] { StringTable.Get(2071807789) } },
                new Vector2[][] { new Vector2[] { new Vector2(932, 347) } })
        };

        // Marked as a popup so the screen underneath stays in place.
        IsPopup = true;
        m_concernedPlayer = concernedPlayer;
        m_helpMode = helpMode;
        // Every screen opens on its first page.
        m_currentLine = 0;

        // Modes 11 to 28 are triggered during play, so a 1500 ms delay keeps a button press
        // already in progress from skipping the page. Modes up to 10 start without a delay.
        bool delayed = (int)GetHelpMode() >= 11 && (int)GetHelpMode() <= 28;
        // Reads m_helpMode through GetHelpMode, which is why the assignment above must come first.
        m_remainingDelay = delayed ? m_delayBeforeDisplay : 0;

        // Modes up to 10 play one sound effect and all higher modes play a different one.
        if ((int)helpMode <= 10)
            MusicPlayer.Audio.PlaySoundEffect(73);
        else
            MusicPlayer.Audio.PlaySoundEffect(74);
    }

    /// <summary>
    /// Clears all three tip counters, so every timed tip has to build up again from zero.
    /// </summary>
    public static void ResetCounters()
    {
        ms_visitedBlocksTipCount = 0;
        ms_visitManTipCount = 0;
        ms_badBeltTipCount = 0;
    }

    /// <summary>
    /// Direct array lookup; a worldId outside 0 to 4 throws.
    /// </summary>
    public static EHelpMode GetTutorialMode(int worldId)
    {
        return m_gameplayHelpAppearance[worldId];
    }

    /// <summary>
    /// At the first or second tutorial step, opens the jump page; at mode 9 or above, opens the
    /// HelpMate page instead. Modes 2 to 8 show nothing here.
    /// </summary>
    public static void ShowStartupHelp(ScreenManager screenManager, PlayerIndex? controllingPlayer, Gardener concernedPlayer)
    {
        // Covers mode 0, before the first advance, and mode 1, so the jump page can show again
        // while the mode is still 1.
        if ((int)concernedPlayer.GetHelpMode() <= 1)
        {
            // Always opens Tuto_0_Jump at this point, whichever of the two modes matched;
            // OpenHelpScreen can still skip it if that mode's flag is DisabledMode.
            OpenHelpScreen(screenManager, controllingPlayer, concernedPlayer, EHelpMode.Tuto_0_Jump);
            if ((int)concernedPlayer.GetHelpMode() == 0)
            {
                // Runs only on the very first call: the jump barrier row is removed and the mode
                // moves past 0, so later calls do not repeat this step.
                concernedPlayer.GetCurrentScene().HideRow(TileKind.TutoBarrierJump);
                concernedPlayer.AdvanceHelpMode();
            }
        }
        else if ((int)concernedPlayer.GetHelpMode() >= 9)
            OpenHelpScreen(screenManager, controllingPlayer, concernedPlayer, EHelpMode.HelpMate);
    }

    /// <summary>
    /// Handles menu events while the player is still in the tutorial range (mode below 10). For
    /// most tutorial steps the event first advances the mode and then, if the new mode matches the
    /// event, opens that mode's page.
    /// </summary>
    public static void TryShowHelpFor(ScreenManager screenManager, PlayerIndex? controllingPlayer, Gardener concernedPlayer, MenuContext eventid)
    {

        if ((int)concernedPlayer.GetHelpMode() < 10)
        {
            // The advance runs first and the open check runs second. This way a mode that one
            // event has just reached (for example Tuto_3 → Tuto_4 on Storage) can show its page for
            // that same event.
            bool tuto0Jump = (int)concernedPlayer.GetHelpMode() == 0 && eventid == MenuContext.Shop;
            // Mode 0 with a Shop event advances even though no page opens for mode 0 here; the
            // open check below then sees the advanced mode.
            if (tuto0Jump || (concernedPlayer.GetHelpMode() == EHelpMode.Tuto_3_PostSave && eventid == MenuContext.Storage) ||
                (concernedPlayer.GetHelpMode() == EHelpMode.Tuto_5_PostSafe && eventid == MenuContext.Inventory))
                concernedPlayer.AdvanceHelpMode();

            // Opens the page for the current mode only when the event matches that step: Shop for
            // PreShop, Storage for PreSafe, Inventory for PreInventory.
            if ((concernedPlayer.GetHelpMode() == EHelpMode.Tuto_1_PreShop && eventid == MenuContext.Shop) ||
                (concernedPlayer.GetHelpMode() == EHelpMode.Tuto_4_PreSafe && eventid == MenuContext.Storage) ||
                (concernedPlayer.GetHelpMode() == EHelpMode.Tuto_6_PreInventory && eventid == MenuContext.Inventory))
                OpenHelpScreen(screenManager, controllingPlayer, concernedPlayer, concernedPlayer.GetHelpMode());
        }
    }

    /// <summary>
    /// Shows the portal page while the player is on the portal step; the mode is not changed here,
    /// and ClosePortalHelp advances it.
    /// </summary>
    public static void ShowPortalHelp(ScreenManager screenManager, PlayerIndex? controllingPlayer, Gardener concernedPlayer)
    {
        if (concernedPlayer.GetHelpMode() == EHelpMode.Tuto_8_Portal)
            OpenHelpScreen(screenManager, controllingPlayer, concernedPlayer, concernedPlayer.GetHelpMode());
    }

    /// <summary>
    /// On the PreShop step, advances first so the page shown is the step after PreShop, then
    /// removes the shop barrier row.
    /// </summary>
    public static void ShowPreShopHelp(ScreenManager screenManager, PlayerIndex? controllingPlayer, Gardener concernedPlayer)
    {
        if (concernedPlayer.GetHelpMode() == EHelpMode.Tuto_1_PreShop)
        {
            concernedPlayer.AdvanceHelpMode();
            OpenHelpScreen(screenManager, controllingPlayer, concernedPlayer, concernedPlayer.GetHelpMode());
            concernedPlayer.GetCurrentScene().HideRow(TileKind.TutoBarrierShop);
        }

        // Clears the belt counter on every call, including when no page is opened.
        ms_badBeltTipCount = 0;
    }

    /// <summary>
    /// Advances once, opens the page for that intermediate mode, then advances again. The mode
    /// therefore moves two steps in total, and the screen keeps the intermediate mode because it
    /// was passed in before the second advance.
    /// </summary>
    public static void ShowPostShopHelp(ScreenManager screenManager, PlayerIndex? controllingPlayer, Gardener concernedPlayer)
    {
        if (concernedPlayer.GetHelpMode() == EHelpMode.Tuto_2_PostShop)
        {
            concernedPlayer.AdvanceHelpMode();
            OpenHelpScreen(screenManager, controllingPlayer, concernedPlayer, concernedPlayer.GetHelpMode());
            concernedPlayer.AdvanceHelpMode();
            // The barrier row is removed even when OpenHelpScreen skipped the page because its
            // flag was disabled.
            concernedPlayer.GetCurrentScene().HideRow(TileKind.TutoBarrierPostShop);
        }
    }

    /// <summary>
    /// Same two-step pattern as ShowPostShopHelp, used for the safe step, but no barrier row is
    /// hidden.
    /// </summary>
    public static void ShowPreSafeHelp(ScreenManager screenManager, PlayerIndex? controllingPlayer, Gardener concernedPlayer)
    {
        if(concernedPlayer.GetHelpMode() == EHelpMode.Tuto_4_PreSafe)
        {
            concernedPlayer.AdvanceHelpMode();
            OpenHelpScreen(screenManager, controllingPlayer, concernedPlayer, concernedPlayer.GetHelpMode());
            concernedPlayer.AdvanceHelpMode();
        }
    }

    /// <summary>
    /// On the PreInventory step, runs the two-step tutorial advance and removes the inventory
    /// barrier row. On any other step, only queues the NewEquipedWeapon hint when the player has no
    /// item of the bonus's attack kind.
    /// </summary>
    public static void ShowNewWeaponHelp(ScreenManager screenManager, PlayerIndex? controllingPlayer, Gardener concernedPlayer, IPlayerStats _onBonus)
    {
        if (concernedPlayer.GetHelpMode() == EHelpMode.Tuto_6_PreInventory)
        {
            concernedPlayer.AdvanceHelpMode();
            OpenHelpScreen(screenManager, controllingPlayer, concernedPlayer, concernedPlayer.GetHelpMode());
            concernedPlayer.AdvanceHelpMode();
            concernedPlayer.GetCurrentScene().HideRow(TileKind.TutoBarrierInventory);
        }
        else
        {
            AttackKind weaponType = _onBonus.GetAttackKind();

            if (!concernedPlayer.HasItem(weaponType))
                GameplayScreen.ms_displayGardenHelp = EHelpMode.NewEquipedWeapon;
        }
    }

    /// <summary>
    /// Leaves the portal step by advancing two modes without opening any page.
    /// </summary>
    public static void ClosePortalHelp(ScreenManager screenManager, PlayerIndex? controllingPlayer, Gardener concernedPlayer)
    {
        if (concernedPlayer.GetHelpMode() == EHelpMode.Tuto_8_Portal)
        {
            concernedPlayer.AdvanceHelpMode();
            concernedPlayer.AdvanceHelpMode();
        }
    }

    /// <summary>
    /// Called repeatedly during play to count toward two timed hints. Each counter grows only while
    /// its flag entry is EnabledMode and the tile state is above 1.
    /// </summary>
    public static void CheckGardenProgress(Gardener concernedPlayer)
    {
        // Flag entries 23 and 28 are the ones this method counts against; the index is the help
        // mode's integer value.
        if (concernedPlayer.GetTileStates()[23] == HelpFlag.EnabledMode && concernedPlayer.GetTileState() > 1)
        {
            // Returns early when the garden has no unset index; this also skips the tip-man
            // counter below for this call.
            if (GardenLevel.GetFirstUnsetIndex() == -1)
                return;

            ++ms_visitedBlocksTipCount;
            // The limit grows with garden progress. For example, first unset index 3 gives (3 - 1)
            // * 300 = 600 calls, and index 1 gives 0, so the very next call fires.
            if (ms_visitedBlocksTipCount >= (GardenLevel.GetFirstUnsetIndex() - 1) * ms_visitedBlocksTipThreshold)
            {
                // Only queues the hint for GameplayScreen; this class does not open a screen here.
                GameplayScreen.ms_displayGardenHelp = EHelpMode.VisitedNBlocks;
                ms_visitedBlocksTipCount = 0;
            }
        }

        // Counted independently of the blocks tip, with its fixed limit of 1000 calls.
        if (concernedPlayer.GetTileStates()[28] == HelpFlag.EnabledMode && concernedPlayer.GetTileState() > 1)
        {
            ++ms_visitManTipCount;
            if (ms_visitManTipCount >= ms_visitManTipThreshold)
            {
                GameplayScreen.ms_displayGardenHelp = EHelpMode.VisitTipMan;
                ms_visitManTipCount = 0;
            }
        }
        
    }

    /// <summary>
    /// Counts belt checks while flag entry 25 is enabled. The hint fires once the count reaches 5,
    /// the tile state is above 2 and the stage level is below the base speed level.
    /// </summary>
    public static void CheckBeltDamage(Gardener concernedPlayer)
    {
        if (concernedPlayer.GetTileStates()[25] == HelpFlag.EnabledMode)
        {
            // The pre-increment runs before the other conditions are tested, so the count keeps
            // rising while they fail. The hint then fires on the first later call where they all
            // hold.
            if(++ms_badBeltTipCount >= ms_badBeltTipThreshold &&
                concernedPlayer.GetTileState() > 2 &&
                concernedPlayer.GetStageLevel() < concernedPlayer.GetBaseSpeedLevel())
            {
                GameplayScreen.ms_displayGardenHelp = EHelpMode.BadBelt;
                ms_badBeltTipCount = 0;
            }
        }
    }

    /// <summary>
    /// Pushes a new help screen unless that mode's flag is DisabledMode; both NoShowMode and
    /// EnabledMode allow it.
    /// </summary>
    public static void OpenHelpScreen(ScreenManager screenManager, PlayerIndex? controllingPlayer, Gardener concernedPlayer, EHelpMode showMode)
    {
        if (concernedPlayer.GetTileStates()[(int)showMode] != HelpFlag.DisabledMode)
        {
            IMenuEntriesLayouter menuLayouter = new GridMenuLayouter(3,
                275, 275, ScreenLayout.InventoryOffset);
            screenManager.AddScreen(new HelpPagesScreen(menuLayouter, concernedPlayer, showMode), controllingPlayer);
        }
    }

    
    /// <summary>
    /// Sets the defaults: entries 0 to 10 become NoShowMode and entries 11 to 28 become
    /// EnabledMode. The array must hold at least 29 entries, and any entries after 28 are left as
    /// they are.
    /// </summary>
    public static void ResetFlags(ref HelpFlag[] _counteredStats)
    {
        for (int noTimeHelp = 0; noTimeHelp <= 10; ++noTimeHelp)
            _counteredStats[noTimeHelp] = HelpFlag.NoShowMode;

        for (int playTutoHelp = 11; playTutoHelp <= 28; ++playTutoHelp)
            _counteredStats[playTutoHelp] = HelpFlag.EnabledMode;
    }

    /// <summary>
    /// Resets and then turns every EnabledMode entry into DisabledMode. The result is NoShowMode
    /// for entries 0 to 10 and DisabledMode for entries 11 to 28.
    /// </summary>
    public static void MarkSeenFlags(ref HelpFlag[] _counteredStats)
    {
        ResetFlags(ref _counteredStats);
        for (int i = 0; i < 29; ++i)
            if (_counteredStats[i] == HelpFlag.EnabledMode)
                _counteredStats[i] = HelpFlag.DisabledMode;
    }

    /// <summary>
    /// Sums up the 29 flags, ignoring NoShowMode. After ResetFlags it returns EnabledMode; after
    /// MarkSeenFlags it returns DisabledMode; a mix of the two gives MixMode.
    /// </summary>
    public static HelpStatus GetCompletionStatus(HelpFlag[] _counteredStats)
    {
        bool hasEnabled = false;
        bool hasDisabled = false;
        for (int i = 0; i < 29; i++)
        {
            if (_counteredStats[i] != HelpFlag.NoShowMode)
            {
                hasEnabled |= (_counteredStats[i] == HelpFlag.EnabledMode);
                hasDisabled |= (_counteredStats[i] == HelpFlag.DisabledMode);
            }
        }

        if (hasDisabled && hasEnabled)
            return HelpStatus.MixMode;

        // This also covers an array with only NoShowMode entries, which counts as disabled.
        if (!hasEnabled)
            return HelpStatus.DisabledMode;

        return HelpStatus.EnabledMode;
    }

    /// <summary>
    /// True when mapped primary key 5, the given key or gamepad A is down. It is a level check, so
    /// a held key keeps returning true on every call.
    /// </summary>
    public static bool IsConfirmPressed(KeyboardState keyboardState, GamePadState gamePadState, Keys key)
    {
        if (keyboardState.IsKeyDown(KeyMappings.PrimaryKeys[5]) || keyboardState.IsKeyDown(key) ||
            gamePadState.Buttons.A == ButtonState.Pressed)
                return true;
            
        // The flag is cleared only on the false path, so pressing nothing resets tutorialExited.
        tutorialExited = false;
        return false;
    }

    /// <summary>
    /// Queues NewWeaponType when the player has no weapon of this attack kind. Otherwise it queues
    /// BestWeapon only when the new bonus costs strictly more than the owned item's sequence price;
    /// an equal or lower price leaves the queued hint unchanged.
    /// </summary>
    public static void CheckWeaponUpgrade(Gardener _concernedPlayer, IPlayerStats _newBonus)
    {
        AttackKind weaponType = _newBonus.GetAttackKind();

        if (!_concernedPlayer.HasItem(weaponType))
        {
            GameplayScreen.ms_displayGardenHelp = EHelpMode.NewWeaponType;
            return;
        }

        if (_newBonus.GetPrice() > _concernedPlayer.GetItem(weaponType).GetSequence().GetPrice())
            GameplayScreen.ms_displayGardenHelp = EHelpMode.BestWeapon;
    }

    /// <summary>
    /// Delegates input handling to the base class.
    /// </summary>
    public override void HandleInput(InputState input)
    {
        base.HandleInput(input);
    }

    /// <summary>
    /// Loads fonts and all textures for the current mode, then adds between zero and three menu
    /// entries depending on the mode and its flag. The entries are added in a fixed order: next,
    /// continue, disable.
    /// </summary>
    public override void LoadContent()
    {
        base.LoadContent();

        m_menuFont = Content.Load<SpriteFont>("Fonts/MenuFont");
        m_textFont = Content.Load<SpriteFont>("Fonts/TimerFont");
        m_textBackupFont = Content.Load<SpriteFont>("Fonts/OneBitFont");

        // The background count sets the page count used by ChangeMode and the page counter.
        string[] bgs = textContent[(int)m_helpMode].Names;
        m_backgrounds = new Texture2D[bgs.Length];
        for (int i = 0; i < bgs.Length; ++i)
            m_backgrounds[i] = Content.Load<Texture2D>(textContent[(int)m_helpMode].Names[i]);

        string[] bcs = textContent[(int)m_helpMode].Keys;
        m_backcharacters = new Texture2D[bcs.Length];
        // Null names stay null, and Draw skips them.
        for (int i = 0; i < bcs.Length; ++i)
        {
            if (bcs[i] != null)
                m_backcharacters[i] = Content.Load<Texture2D>(bcs[i]);
            else
                m_backcharacters[i] = null;
        }

        string[][] ovs = textContent[(int)m_helpMode].Frames;
        m_overlays = new Texture2D[textContent[(int)m_helpMode].Frames.Length][];
        // Builds one texture array per page, keeping null slots so the indices line up with the
        // set's position arrays.
        for (int i = 0; i < ovs.Length; ++i)
        {
            m_overlays[i] = new Texture2D[ovs[i].Length];
            if (ovs[i] != null)
            {
                for (int j = 0; j < ovs[i].Length; ++j)
                {
                    if (ovs[i][j] != null)
                        m_overlays[i][j] = Content.Load<Texture2D>(ovs[i][j]);
                    else
                        m_overlays[i][j] = null;
                }
            }
        }

        m_enter = Content.Load<Texture2D>("Screens/Menu/Enter");

        // Modes 0 to 9 count as tutorial pages; unlike the constructor's sound check, mode 10 does
        // not.
        bool isTutorial = (int)m_helpMode >= 0 && (int)m_helpMode < 10;
        // Tutorial modes always get the next entry, even with a single page, because ChangeMode
        // closes the screen on the last page. Other modes get it only when they have more than one
        // page, since the page index is 0 at load.
        if (isTutorial || GetPageIndex() < textContent[(int)m_helpMode].Names.Length - 1)
        {
            MenuEntryIconWithText menu_chg_bg = new MenuEntryIconWithText(
                Content.Load<Texture2D>("Screens/Menu/NextBg"),
                Content.Load<Texture2D>("Textures/PhoneUI/iconphone"),
                string.Empty,
                Content.Load<SpriteFont>("Fonts/MenuFont"),
                ScreenLayout.CursorSize);

            menu_chg_bg.TextOnlyIfSelected = true;
            menu_chg_bg.FontScale = 1.0f;
            menu_chg_bg.SelectedColor = Color.White;
            menu_chg_bg.Selected += ChangeMode;
            this.MenuEntries.Add(menu_chg_bg);
        }
        
        // Non-tutorial modes get an extra entry that closes the screen directly through
        // ChangeActive.
        if(!isTutorial)
        {
            MenuEntryIconWithText menu_done_tuto = new MenuEntryIconWithText(
                Content.Load<Texture2D>("Screens/Menu/Continue"),
                Content.Load<Texture2D>("Textures/PhoneUI/iconphone"),
                "Êtes vous vraiment sûr d'avoir\ncompris le fonctionnement\nde ce bloc, votre perte\nseraît fatale…",
                Content.Load<SpriteFont>("Fonts/MenuFont"),
                ScreenLayout.CursorSize);
            menu_done_tuto.TextOnlyIfSelected = true;
            menu_done_tuto.FontScale = 1.0f;
            menu_done_tuto.SelectedColor = Color.White;
            menu_done_tuto.Selected += ChangeActive;
            this.MenuEntries.Add(menu_done_tuto);
        }

        // The disable entry is offered only while this mode's flag is EnabledMode.
        if (GetSession().GetTileStates()[(int)GetHelpMode()] == HelpFlag.EnabledMode)
        {
            MenuEntryIconWithText menu_no_tuto = new MenuEntryIconWithText(
                Content.Load<Texture2D>("Screens/Menu/NoTuto"),
                Content.Load<Texture2D>("Textures/PhoneUI/iconphone"),
                "Que c'est étrange!\nDésactiver tous les tutoriels?!\nEtes-vous certain?",
                Content.Load<SpriteFont>("Fonts/MenuFont"),
                ScreenLayout.CursorSize);
            menu_no_tuto.TextOnlyIfSelected = true;
            menu_no_tuto.FontScale = 1.0f;
            menu_no_tuto.SelectedColor = Color.White;
            // Selecting this entry sets the flag to DisabledMode before closing, so OpenHelpScreen
            // will skip this mode from then on.
            menu_no_tuto.Selected += ChangeActiveAndHurryUp;
            this.MenuEntries.Add(menu_no_tuto);
        }
    }

    /// <summary>
    /// Cancel does nothing on tutorial pages (modes 0 to 9); those can only be left through their
    /// menu entries.
    /// </summary>
    protected override void OnCancel(PlayerIndex playerIndex)
    {
        bool isTutorial = (int)m_helpMode >= 0 && (int)m_helpMode < 10;
        if (isTutorial)
            return;
        base.OnCancel(playerIndex);
    }

    /// <summary>
    /// Ignores selections until the display delay has run out, matching Draw, which hides the
    /// entries for the same period.
    /// </summary>
    protected override void OnSelectEntry(int entryIndex, PlayerIndex playerIndex)
    {
        if (m_remainingDelay > 0)
            return;

        base.OnSelectEntry(entryIndex, playerIndex);
    }
    
    /// <summary>
    /// Moves to the next page, or on the last page closes the screen through ChangeActive. For
    /// example, with 3 pages, index 2 closes the screen.
    /// </summary>
    void ChangeMode(object sender, PlayerIndexEventArgs e)
    {
        if (GetPageIndex() >= textContent[(int)m_helpMode].Names.Length - 1)
        {
            ChangeActive(sender, e);
            return;
        }
        SetPageIndex(GetPageIndex() + 1);
    }

    /// <summary>
    /// Closes the screen and records that through tutorialExited. The post-shop, post-safe and
    /// post-inventory tutorial steps also ask StatsScreen to exit.
    /// </summary>
    void ChangeActive(object sender, PlayerIndexEventArgs e)
    {
        tutorialExited = true;
        ExitScreen();

        if ((int)m_helpMode < 10)
        {
            if (m_helpMode == EHelpMode.Tuto_2_PostShop || m_helpMode == EHelpMode.Tuto_5_PostSafe
                || m_helpMode == EHelpMode.Tuto_7_PostInventory)
                StatsScreen.ExitRequested = true;
        }
    }

    /// <summary>
    /// Disables this mode's help permanently on the player, then closes the screen as usual.
    /// </summary>
    void ChangeActiveAndHurryUp(object sender, PlayerIndexEventArgs e)
    {
        GetSession().GetTileStates()[(int)m_helpMode] = HelpFlag.DisabledMode;
        ChangeActive(sender, e);
    }

    /// <summary>
    /// Counts the delay down using the milliseconds part of the frame's elapsed time; once it
    /// reaches zero or less, entries become active.
    /// </summary>
    public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
    {
        base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

        if (m_remainingDelay > 0)
            m_remainingDelay -= gameTime.ElapsedGameTime.Milliseconds;
    }

    /// <summary>
    /// Draws, in this order: the background, the optional character image, the overlays, two text
    /// lines and the page counter. The menu entries are drawn only after the delay, and a fade is
    /// applied during transitions.
    /// </summary>
    public override void Draw(GameTime gameTime)
    {
        SmartSpriteBatch spriteBatch = ScreenManager.SpriteBatch;

        spriteBatch.Begin();

        // The source rectangle matches the viewport size, so the background fills the screen from
        // the top-left corner.
        spriteBatch.Draw(m_backgrounds[GetPageIndex()], Vector2.Zero,
            new Rectangle(0, 0, ScreenManager.GraphicsDevice.Viewport.Width, ScreenManager.GraphicsDevice.Viewport.Height),
            Color.White);
            
        Vector2 pos = textContent[(int)m_helpMode].Offsets[GetPageIndex()];
        if(m_backcharacters[GetPageIndex()] != null)
            spriteBatch.Draw(m_backcharacters[GetPageIndex()], pos, new Rectangle(0, 0, m_backcharacters[GetPageIndex()].Width,
                m_backcharacters[GetPageIndex()].Height), Color.White);

        Vector2 vec2;
        // Overlay slots and positions share the same index; null overlays keep their position slot
        // but are not drawn.
        for (int i = 0; i < textContent[(int)m_helpMode].Cells[GetPageIndex()].Length; i++)
        {
            vec2 = textContent[(int)m_helpMode].Cells[GetPageIndex()][i];
            if (m_overlays[GetPageIndex()][i] != null)
                spriteBatch.Draw(
                    m_overlays[GetPageIndex()][i],
                    vec2,
                    new Rectangle(0, 0, m_overlays[GetPageIndex()][i].Width, m_overlays[GetPageIndex()][i].Height),
                    Color.White);
        }

        // Labels are drawn with the backup font at Origins, and Captions with the text font at
        // Anchors; both come from the current page.
        spriteBatch.DrawString(m_textBackupFont, textContent[(int)m_helpMode].Labels[GetPageIndex()],
            textContent[(int)m_helpMode].Origins[GetPageIndex()],
            Color.White, 0f, Vector2.Zero, 1.0f, SpriteEffects.None, 0.5f);

        spriteBatch.DrawString(m_textFont, textContent[(int)m_helpMode].Captions[GetPageIndex()],
            textContent[(int)m_helpMode].Anchors[GetPageIndex()],
            Color.White, 0f, Vector2.Zero, 1.0f, SpriteEffects.None, 0.5f);

        // The counter shows the page number from 1, for example "2/3" on the second of three
        // pages. The NewEquipedWeapon mode has no counter.
        if (m_helpMode != EHelpMode.NewEquipedWeapon)
            spriteBatch.DrawString(
                m_textFont,
                (GetPageIndex() + 1).ToString() + "/" + textContent[(int)m_helpMode].Names.Length.ToString(),
                m_countPos,
                Color.White, 0f, Vector2.Zero, 1.0f, SpriteEffects.None, 0.5f);

        // On the NewEquipedWeapon page, a key hint with the enter icon is shown only while
        // keyboard input is in use.
        if (m_helpMode == EHelpMode.NewEquipedWeapon && InputState.ms_usingKeyboard)
        {
            spriteBatch.DrawString(
                m_textFont,
                "Entrée",
                new Vector2(715, 445),
                Color.White, 0f, Vector2.Zero, 1.0f, SpriteEffects.None, 0.5f);
            spriteBatch.Draw(
                m_enter,
                new Vector2(745, 446),
                new Rectangle(0, 0, m_enter.Width, m_enter.Height),
                Color.White);
        }

        spriteBatch.End();

        // Menu entries stay hidden until the delay is over.
        if (m_remainingDelay <= 0)
            base.Draw(gameTime);

        // During a screen transition the back buffer is darkened according to TransitionAlpha.
        if (TransitionPosition > 0)
            ScreenManager.FadeBackBufferToBlack(255 - TransitionAlpha);
    }

    /// <summary>
    /// Returns the gardener whose flags and help mode this screen reads and changes.
    /// </summary>
    public Gardener GetSession()
    {
        return m_concernedPlayer;
    }
    public void SetSession(Gardener _input)
    {
        m_concernedPlayer = _input;
    }

    public int GetPageIndex()
    {
        return m_currentLine;
    }
    /// <summary>
    /// No bounds check is made here; Draw indexes every per-page array with this value, so it must
    /// stay below the page count.
    /// </summary>
    public void SetPageIndex(int _input)
    {
        m_currentLine = _input;
    }

    public EHelpMode GetHelpMode()
    {
        return m_helpMode;
    }
    /// <summary>
    /// Textures are loaded once in LoadContent for the mode active at that time. Changing the mode
    /// later leaves those textures in place, while Draw takes text and positions from the new
    /// mode's set.
    /// </summary>
    public void SetHelpMode(EHelpMode _input)
    {
        m_helpMode = _input;
    }
}
