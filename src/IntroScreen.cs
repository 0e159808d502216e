/*
 * Intro menu screen that scrolls two animated sprites across a background, with a decorative panel
 * at each side and a caption that appears progressively. Each sprite flickers between two frames.
 * LoadContent creates the animations and the caption effect, Update advances them by elapsed time,
 * and Draw reads their current values. The base menu drawing comes after this art.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using Base;

/// <summary>
/// Fade entering text. Display text 
/// </summary>
sealed class IntroScreen : MenuScreen
{
    /// <summary>
    /// Each sprite has a plain and a "2" texture; Draw alternates between them on a flicker
    /// schedule.
    /// </summary>
    Texture2D m_artLeftGG;
    Texture2D m_artLeftGG2;
    Texture2D m_artRightGG;
    Texture2D m_artRightGG2;
    Texture2D m_artLeftTHGG;
    Texture2D m_artLeftTHGG2;

    /// <summary>
    /// Environment sprite font
    /// </summary>
    SpriteFont m_font;

    /// <summary>
    /// Subtitles to use for fading text effect
    /// </summary>
    string m_stringToCombine;

    /// <summary>
    /// Fading string effect
    /// </summary>
    AppearingString m_appearingEffect;

    /// <summary>
    /// Side panels of 136 by 280 at x 0 and x 1147, both drawn with the GG_2 texture.
    /// </summary>
    Rectangle m_leftSubscreenDimension = new Rectangle(0, 130, 136, 280);
    Rectangle m_rightSubscreenDimension = new Rectangle(1147, 130, 136, 280);

    AnimationFloat m_animGG;
    AnimationFloat m_animTHGG;



    public IntroScreen(IMenuEntriesLayouter menuEntriesLayouter)
        : base(menuEntriesLayouter)
    {

    }

    /*****************************************************************************/
    /*****************************************************************************/
    /*****************************************************************************/

    /// <summary>
    /// Load graphics content for the menu.
    /// </summary>
    public override void LoadContent()
    {
        base.LoadContent();

        m_artLeftGG = Content.Load<Texture2D>(@"Backgrounds\GG2");
        m_artLeftGG2 = Content.Load<Texture2D>(@"Backgrounds\GG_2");
        m_artRightGG = Content.Load<Texture2D>(@"sprites\Mine\Next\GiantGoddess");
        m_artRightGG2 = Content.Load<Texture2D>(@"sprites\Mine\Next\GiantGoddess2");
        m_artLeftTHGG = Content.Load<Texture2D>(@"sprites\Mine\SadTF");
        m_artLeftTHGG2 = Content.Load<Texture2D>(@"sprites\Mine\SadTF2");

        // Its current value is the right sprite's X. It is built from -300, 1300 and 8000 and
        // plays cyclically with linear interpolation; the left sprite's animation uses -600 and
        // 1200.
        m_animGG = new AnimationFloat(-300, 1300, 8000);
        m_animGG.PlayingMode = Animation.PlayMode.Cyclic;
        m_animGG.InterpolationType = Animation.Interpolation.Linear;
        m_animGG.Play();


        m_animTHGG = new AnimationFloat(-600, 1200, 8000);
        m_animTHGG.PlayingMode = Animation.PlayMode.Cyclic;
        m_animTHGG.InterpolationType = Animation.Interpolation.Linear;
        m_animTHGG.Play();

        m_font = Content.Load<SpriteFont>(@"Fonts\GameFont");
        m_stringToCombine = "So I shouldn't accept\nany candies from anyone";
        m_appearingEffect = new AppearingString(m_stringToCombine, 0.085f);
    }

    /*****************************************************************************/
    /*****************************************************************************/
    /*****************************************************************************/


    /// <summary>
    /// Update appearing part of text
    /// </summary>
    /// <param name="gameTime">elapsed time</param>
    public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
    {
        base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

        // Milliseconds is only the 0 to 999 component of the elapsed TimeSpan, which equals the
        // true step for frames shorter than a second.
        m_animGG.update(gameTime.ElapsedGameTime.Milliseconds);
        m_animTHGG.update(gameTime.ElapsedGameTime.Milliseconds);

        m_appearingEffect.update(gameTime);
    }


    /// <summary>
    /// Draws the menu.
    /// </summary>
    public override void Draw(GameTime gameTime)
    {
        SmartSpriteBatch spriteBatch = ScreenManager.SpriteBatch;
        byte fadeEffect = TransitionAlpha;
        Color color = new Color((int)fadeEffect, (int)fadeEffect, (int)fadeEffect);

        spriteBatch.Begin();

        // Drawn at its own pixel size from the top-left corner, not stretched to the viewport.
        spriteBatch.ScaledDraw(m_artLeftGG, new Rectangle(0, 0, m_artLeftGG.Width, m_artLeftGG.Height), color);    

        // TotalGameTime.Milliseconds is the position within the current second. The first frames
        // show at 0–124, 251–374, 501–624 and 751–874 ms, and the second frames otherwise. At
        // 2.300 s the value is 300, so the first frames draw; at 2.200 s the second frames draw.
        if ((gameTime.TotalGameTime.Milliseconds < 125)
            || ((gameTime.TotalGameTime.Milliseconds > 250) && (gameTime.TotalGameTime.Milliseconds < 375))
            || ((gameTime.TotalGameTime.Milliseconds > 500) && (gameTime.TotalGameTime.Milliseconds < 625))
            || ((gameTime.TotalGameTime.Milliseconds > 750) && (gameTime.TotalGameTime.Milliseconds < 875)))
        {
            spriteBatch.ScaledDraw(m_artLeftTHGG, new Vector2(m_animTHGG.GetCurrentValue(), 332), null, color, 0.0f, Vector2.Zero, Vector2.One, SpriteEffects.None, 0.0f);
            spriteBatch.ScaledDraw(m_artRightGG, new Vector2(m_animGG.GetCurrentValue(), 236), null, color, 0.0f, Vector2.Zero, Vector2.One, SpriteEffects.None, 0.0f);
        }
        else
        {
            spriteBatch.ScaledDraw(m_artLeftTHGG2, new Vector2(m_animTHGG.GetCurrentValue(), 332), null, color, 0.0f, Vector2.Zero, Vector2.One, SpriteEffects.None, 0.0f);
            spriteBatch.ScaledDraw(m_artRightGG2, new Vector2(m_animGG.GetCurrentValue(), 236), null, color, 0.0f, Vector2.Zero, Vector2.One, SpriteEffects.None, 0.0f);
        }

        // Drawn after the sprites, so the panels cover them at the screen edges.
        spriteBatch.ScaledDraw(m_artLeftGG2, m_leftSubscreenDimension, color);
        spriteBatch.ScaledDraw(m_artLeftGG2, m_rightSubscreenDimension, color);

        float scale = 0.8f;

        spriteBatch.ScaledDrawString(m_font, m_appearingEffect.ResultString, new Vector2(132, 420), color, 0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);

        spriteBatch.End();

        // Called after End, so base menu drawing happens outside this batch and above the art.
        base.Draw(gameTime);
    }
}
