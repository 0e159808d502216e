/*
 * Draws a reward summary screen over a background and keeps one menu entry whose selection runs
 * OnBackToHomeCaption. LoadContent loads the font and background and builds that entry; Draw then
 * tints every element by TransitionAlpha. Three gray captions sit at x 185, and nine white strings
 * fill a grid with columns at x 480, 660 and 840 and rows at y 218, 398 and 578, each 38 px below
 * a caption row. All text is drawn at half scale except the gold header at 0.8.
 */
using Base;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

sealed partial class InstructionsScreen : MenuScreen
{
    #region Fields

    /// <summary>
    /// Loaded in LoadContent and drawn at its own pixel size at the origin.
    /// </summary>
    Texture2D bkgTexture;

    /// <summary>
    /// One font serves the menu entry and every string Draw writes.
    /// </summary>
    SpriteFont spriteFont;

    // Panel's titles
    string strDiamondsCollectedLabel = "Diamonds Collected";
    string strExtraDiamondsLabel = "Extra Diamonds";
    string strTreasuresCollectedLabel = "Treasures Collected";
    string strChibisSavedLabel = "Chibis Saved";

    // Dialog options
    string strDiamondsCollected = "0";
    /// <summary>
    /// Draw reads these fields every frame, so new values written to them appear on the next draw.
    /// </summary>
    string strExtraDiamonds = "0%";
    string strTreasuresCollected = "0%";
    string strChibisSaved = "0%";
    string strTotalScore = "0";

    // Bonus legend
    string strBonus100 = "0% - no bonus";
    string strBonus125 = "50% - 125% bonus";
    string strBonus160 = "100% - 160% bonus";

    #endregion

    #region Initialization
    /// <summary>
    /// Entry placement is left to the layouter handed to the base.
    /// </summary>
    public InstructionsScreen(IMenuEntriesLayouter menuEntriesLayouter)
        : base(menuEntriesLayouter)
    {
    }

    /// <summary>
    /// Load graphics content for the menu.
    /// </summary>
    public override void LoadContent()
    {
        base.LoadContent();
        spriteFont = Content.Load<SpriteFont>("fonts/up_vector_an_2");

        bkgTexture = Content.Load<Texture2D>("textures/backdrops/RewardButton");

        // The entry sits at the layout's left edge and uses the screen's font.
        MenuEntryIconWithText backToHomeCaptionMenuEntry =
                new MenuEntryIconWithText(
                    Content.Load<Texture2D>("textures/backdrops/RewardButton"),
                    Content.Load<Texture2D>("textures/backdrops/RewardButton"),
                    "",
                    spriteFont,
                    ScreenLayout.LeftEdgePosition
                    );

        // Its text appears only while selected, at half the font size and in white.
        backToHomeCaptionMenuEntry.TextOnlyIfSelected = true;
        backToHomeCaptionMenuEntry.FontScale = 0.5f;
        backToHomeCaptionMenuEntry.SelectedColor = Color.White;
        backToHomeCaptionMenuEntry.Selected += OnBackToHomeCaption;

        MenuEntries.Add((MenuEntry)backToHomeCaptionMenuEntry);
    }

    #endregion

    #region Draw

    /// <summary>
    /// Draw method
    /// </summary>
    /// <param name="gameTime"></param>
    public override void Draw(GameTime gameTime)
    {
        SmartSpriteBatch sb = ScreenManager.SpriteBatch;

        // TransitionAlpha feeds all three channels, so the background tint darkens as the screen
        // fades: at 128 it becomes (128, 128, 128).
        byte nScreenAlpha = TransitionAlpha;
        Color col = new Color(nScreenAlpha, nScreenAlpha, nScreenAlpha);

        // Everything up to End, including the screen helper's reward drawing, goes into one batch.
        sb.Begin();

        // Screen background
        sb.ScaledDraw(
            bkgTexture,
            new Rectangle(0,0, bkgTexture.Width, bkgTexture.Height),
            col);

        // Each text color is passed through FadeColor with the same alpha as the background tint.
        Color colorWhite = Helper.FadeColor(Color.White, nScreenAlpha);
        Color colorLightgray = Helper.FadeColor(Color.LightGray, nScreenAlpha);
        Color colorGold = Helper.FadeColor(Color.Gold, nScreenAlpha);

        // Screen header
        sb.ScaledDrawString(
           spriteFont,
            "SUCCESS!!! SCORE: "+( (140) * 7),
           new Vector2(170, 105),
           colorGold,
           0,
           Vector2.Zero,
           0.8f,
           SpriteEffects.None,
           0);

        // Screen panel captions
        sb.ScaledDrawString(
           spriteFont,
           strDiamondsCollectedLabel,
           new Vector2(185, 180),
           colorLightgray,
           0,
           Vector2.Zero,
           0.5f,
           SpriteEffects.None,
           0);

        // Caption rows are 180 px apart, matching the spacing of the grid rows.
        sb.ScaledDrawString(
           spriteFont,
           strExtraDiamondsLabel,
           new Vector2(185, 360),
           colorLightgray,
           0,
           Vector2.Zero,
           0.5f,
           SpriteEffects.None,
           0);

        sb.ScaledDrawString(
           spriteFont,
           strTreasuresCollectedLabel,
           new Vector2(185, 540),
           colorLightgray,
           0,
           Vector2.Zero,
           0.5f,
           SpriteEffects.None,
           0);

        // The grid starts here: each row holds three strings at x 480, 660 and 840.
        sb.ScaledDrawString(
           spriteFont,
           strChibisSavedLabel,
           new Vector2(480, 218),
           colorWhite,
           0,
           Vector2.Zero,
           0.5f,
           SpriteEffects.None,
           0);

        sb.ScaledDrawString(
           spriteFont,
           strTreasuresCollected,
           new Vector2(660, 218),
           colorWhite,
           0,
           Vector2.Zero,
           0.5f,
           SpriteEffects.None,
           0);

        sb.ScaledDrawString(
           spriteFont,
           strBonus100,
           new Vector2(840, 218),
           colorWhite,
           0,
           Vector2.Zero,
           0.5f,
           SpriteEffects.None,
           0);

        sb.ScaledDrawString(
           spriteFont,
           strDiamondsCollected,
           new Vector2(480, 398),
           colorWhite,
           0,
           Vector2.Zero,
           0.5f,
           SpriteEffects.None,
           0);

        sb.ScaledDrawString(
           spriteFont,
           strChibisSaved,
           new Vector2(660, 398),
           colorWhite,
           0,
           Vector2.Zero,
           0.5f,
           SpriteEffects.None,
           0);

        sb.ScaledDrawString(
           spriteFont,
           strBonus125,
           new Vector2(840, 398),
           colorWhite,
           0,
           Vector2.Zero,
           0.5f,
           SpriteEffects.None,
           0);

        sb.ScaledDrawString(
           spriteFont,
           strExtraDiamonds,
           new Vector2(480, 578),
           colorWhite,
           0,
           Vector2.Zero,
           0.5f,
           SpriteEffects.None,
           0);

        sb.ScaledDrawString(
           spriteFont,
           strTotalScore,
           new Vector2(660, 578),
           colorWhite,
           0,
           Vector2.Zero,
           0.5f,
           SpriteEffects.None,
           0);

        sb.ScaledDrawString(
           spriteFont,
           strBonus160,
           new Vector2(840, 578),
           colorWhite,
           0,
           Vector2.Zero,
           0.5f,
           SpriteEffects.None,
           0);

        // Called before End so its drawing joins this batch.
        ServiceLocator.GetScreenHelper().DrawInRewardScreen();

        sb.End();

        // Runs after End, so the menu entries draw on top of the screen content.
        base.Draw(gameTime);
    }
    #endregion
}
