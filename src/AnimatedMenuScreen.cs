using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Base;

/// <summary>
/// Title screen with an animated logo and an introduction text
/// </summary>
internal sealed class AnimatedMenuScreen : MenuScreen
{
    #region Fields

    MenuEntryIcon m_menuEntryPressStart;

    /// <summary>
    /// Game's logo in the menu
    /// </summary>
    Texture2D logo;
    /// <summary>
    /// Default menu background
    /// </summary>
    Texture2D menuBackground;

    /// <summary>
    /// Default menu font
    /// </summary>
    SpriteFont font;

    /// <summary>
    /// Game introduction
    /// </summary>
    string introduction;

    /// <summary>
    /// Used to animate the string.
    /// </summary>
    AppearingString appearingIntroduction;

    /// <summary>
    /// Used to animate logo position.
    /// </summary>
    AnimationFloat menuAnimationSpeed;

    #endregion

    #region Initialization

    /// <summary>
    /// Constructor fills in the menu contents.
    /// </summary>
    public AnimatedMenuScreen(IMenuEntriesLayouter mel)
        : base(mel)
    {
    }

    /// <summary>
    /// Loads graphics and animations for this screen.
    /// </summary>
    public override void LoadContent()
    {
        // Base content is loaded first so that Content and MenuEntries are ready before this
        // screen adds its own entries.
        base.LoadContent();
        //Background art
        logo = Content.Load<Texture2D>(StringTable.GetString(2071833024));
        menuBackground = Content.Load<Texture2D>(StringTable.GetString(2071833062));
        //Logo animation
        menuAnimationSpeed = new AnimationFloat(225, -400, 20000);
        // The logo slides once and then stays at its end value instead of looping.
        menuAnimationSpeed.PlayingMode = Animation.PlayMode.PlayOnce;
        menuAnimationSpeed.InterpolationType = Animation.Interpolation.EaseOut;
        // Playback starts at load time, so the slide begins when the screen appears. Update
        // advances it each frame.
        menuAnimationSpeed.Play();

        //Menu texts
        font = Content.Load<SpriteFont>(StringTable.GetString(2071794161));
        introduction = StringTable.GetString(2071832890);

        // Reveals the introduction gradually. The 0.045f argument sets the pace at which
        // characters appear.
        appearingIntroduction = new AppearingString(introduction, 0.045f);

        //Entries
        m_menuEntryPressStart = new MenuEntryIcon(Content.Load<Texture2D>(StringTable.GetString(2071814671)),
            Content.Load<Texture2D>(StringTable.GetString(2071792695)));
        m_menuEntryPressStart.Selected += OnMenuEntryStart;
        // This entry is the only one the screen adds. Selecting it starts gameplay.
        MenuEntries.Add(m_menuEntryPressStart);
    }
    /// <summary>
    /// Raised when the first MenuEntry is selected
    /// </summary>
    private void OnMenuEntryStart(object sender, PlayerIndexEventArgs e)
    {
        MainMenuScreen2.StartGameplay(ScreenManager, sender, e, GameDataStorage.StorageInfo);
    }
    #endregion

    #region Updates

    public override void Update(GameTime gametime, bool otherScreenHasFocus, bool coveredByOtherScreen)
    {
        base.Update(gametime, otherScreenHasFocus, coveredByOtherScreen);

        // Milliseconds is only the millisecond part of the elapsed TimeSpan (0 to 999), which
        // matches the frame delta as long as a frame lasts under one second.
        menuAnimationSpeed.update(gametime.ElapsedGameTime.Milliseconds);

        appearingIntroduction.update(gametime);
    }
    #endregion

    #region Draw

    public override void Draw(GameTime gametime)
    {
        SmartSpriteBatch spriteBatch = ScreenManager.SpriteBatch;

        // All art is tinted with this grey level, so the whole screen fades in and out with the
        // screen transition.
        byte fade = base.TransitionAlpha;

        Color color = new Color(fade, fade, fade);

        // One batch draws in call order, so later draws cover earlier ones.
        spriteBatch.Begin();

        //menu background
        spriteBatch.ScaledDraw(this.menuBackground, new Rectangle(0, 0, menuBackground.Width, menuBackground.Height),
            color);

        // Draws the animated logo
        spriteBatch.ScaledDraw(this.logo, new Rectangle((int)menuAnimationSpeed.GetCurrentValue(),
            72, logo.Width, logo.Height), color);

        #region Introduction
        // The introduction is drawn at its native size, anchored at its top-left corner at (600,
        // 150).
        float fontScale = 1.0f;

        //Draws introduction
        spriteBatch.ScaledDrawString(this.font, appearingIntroduction.ResultString,
            new Vector2(600, 150), color, 0, Vector2.Zero, fontScale, SpriteEffects.None, 0);
        #endregion

        //Draw
        spriteBatch.End();

        // Called after End, so the menu entries are drawn in their own batch on top of the art.
        base.Draw(gametime);
    }
    #endregion
}
