/*
 * Shows a static credits page. LoadContent loads one font and a background texture, then adds a
 * single menu entry with no text whose selection closes the screen. Draw paints the background, a
 * heading and eight name/role pairs in two rows of four columns. Every colour comes from
 * TransitionAlpha, so the whole page fades with the screen's transition. Draw uses the font and
 * texture loaded in LoadContent, so LoadContent must run first.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

using Base;
using PlatformBase;

#region Credits Screen

internal sealed class AboutScreen : MenuScreen
{
    #region Fields

    /// <summary>
    /// Each name is drawn in white above its matching role field, and only the coordinates in Draw
    /// tie the two together. Adding or renaming a credit means editing a field and both of its draw
    /// calls.
    /// </summary>
    string ProducerName = "Paul Verdier";
    string ArtLevelDesignName = "Hugo Lambert";
    string CodeGamedesignName1 = "Samir Ouali";
    string CodeGraphicsName1 = "Tom Reyes";
    string CodeGraphicsName2 = "Luc Marchal";
    string VoicesName = "Marco Bellini";
    string AssociateProducerName1 = "Anna Verdier";
    string AssociateProducerdName2 = "Tom Verdier";

    string ProducerRole = "Producer, Game Design. Code, Graphics";
    string CodeGraphicsRole1 = "Code, Graphics";
    string ArtLevelDesignRole = "Art, Level Design";
    string CodeGamedesignRole1 = "Code, Game Design";
    string AssociateProducerRole1 = "Associate Producer, QA";
    string CodeGraphicsRole2 = "Code, Graphics";
    string AssociateProducerRole2 = "Associate Producer, QA";
    string VoicesRole = "Voices";
    
    Texture2D m_backgroundTexture;
    SpriteFont m_generalTextFont;
    #endregion
  

    #region Initialization

    /// <summary>
    /// Constructor.
    /// </summary>
    public AboutScreen(IMenuEntriesLayouter menuEntriesLayouter) : base(menuEntriesLayouter)
    {
    }

    /// <summary>
    /// Load graphics content for the screen.
    /// </summary>
    public override void LoadContent()
    {
        base.LoadContent();
        
        // This one font serves the exit entry, the heading and all sixteen credit strings.
        m_generalTextFont = Content.Load<SpriteFont>("Fonts/PauseMenuFont");
        m_backgroundTexture = Content.Load<Texture2D>("Menu/Textures/BackgroundTextSection"); 

        // The only entry has empty text, so nothing visible marks it. Selecting it still raises
        // Selected, which closes the screen through OnCancel.
        MenuEntryText exit = new MenuEntryText(string.Empty, m_generalTextFont, 0);
        exit.Selected += new EventHandler<PlayerIndexEventArgs>(OnCancel);
        MenuEntries.Add(exit);
     }

    #endregion

    #region Handle Input


    /// <summary>
    /// Closes the screen when the entry is selected.
    /// </summary>
    void OnCancel(object sender, PlayerIndexEventArgs e)
    {
        // This handler runs only for the single entry's Selected event, and it is the only place
        // in this class that closes the screen.
        ExitScreen();
    }

    #endregion

    #region Draw

    /// <summary>
    /// Draws the credits screen.
    /// </summary>
    public override void Draw(GameTime gameTime)
    {
        SmartSpriteBatch spriteBatch = ScreenManager.SpriteBatch;
        byte alpha = TransitionAlpha;
        // Putting the same TransitionAlpha value on all three channels gives a gray tint. At 255
        // the background is drawn unchanged, at 128 at about half brightness, and at 0 it is
        // black.
        Color color = new Color(alpha, alpha, alpha);

        // Draw background
        spriteBatch.Begin();
        // The destination rectangle covers the texture's own pixel size, placed at the origin.
        spriteBatch.ScaledDraw(
            m_backgroundTexture,
            new Rectangle(0,0,m_backgroundTexture.Width , m_backgroundTexture.Height),
            color ); 

        // The text colours fade with the same alpha as the background, so the heading, names and
        // roles appear and vanish together.
        Color FirstYearStyleColor = Base.Helper.FadeColor(Color.White, alpha); 
        Color LeftDecFirstYearStyleColor = Base.Helper.FadeColor(Color.LightGray, alpha); 
        Color SpecialThanksStyleColor = Base.Helper.FadeColor(Color.DarkRed, alpha); 

        // noScaling is the scale passed for every name. It equals the literal 0.5 given to every
        // role, so both draw at half the font size, while the heading uses 0.8.
        float noScaling = 0.5f;

        float specialThing = 0.8f;
        spriteBatch.ScaledDrawString(m_generalTextFont, "SPECIAL THANKS",
            new Vector2(170, 105), SpecialThanksStyleColor, 0, Vector2.Zero, specialThing, SpriteEffects.None, 0); 

        // 1 page Credits 

        spriteBatch.ScaledDrawString(m_generalTextFont, ProducerName,
            new Vector2(190, 275), FirstYearStyleColor, 0, Vector2.Zero, noScaling, SpriteEffects.None, 0); 
        // Every pair follows the same layout: the role sits 10 pixels right of its name and 25
        // pixels below it. The columns start at x 190, 440, 690 and 940, which are 250 apart.
        spriteBatch.ScaledDrawString(m_generalTextFont, ProducerRole,
            new Vector2(200, 300), LeftDecFirstYearStyleColor, 0, Vector2.Zero, 0.5f, SpriteEffects.None, 0);

        spriteBatch.ScaledDrawString(m_generalTextFont, CodeGraphicsName1,
            new Vector2(440, 275), FirstYearStyleColor, 0, Vector2.Zero, noScaling, SpriteEffects.None, 0);
        spriteBatch.ScaledDrawString(m_generalTextFont, CodeGraphicsRole1,
            new Vector2(450, 300), LeftDecFirstYearStyleColor, 0, Vector2.Zero, 0.5f, SpriteEffects.None, 0); 

        spriteBatch.ScaledDrawString(m_generalTextFont, ArtLevelDesignName,
            new Vector2(690, 275), FirstYearStyleColor, 0, Vector2.Zero, noScaling, SpriteEffects.None, 0);
        spriteBatch.ScaledDrawString(m_generalTextFont, ArtLevelDesignRole,
            new Vector2(700, 300), LeftDecFirstYearStyleColor, 0, Vector2.Zero, 0.5f, SpriteEffects.None, 0);
  
        spriteBatch.ScaledDrawString(m_generalTextFont, CodeGamedesignName1,
            new Vector2(940, 275), FirstYearStyleColor, 0, Vector2.Zero, noScaling, SpriteEffects.None, 0);
        spriteBatch.ScaledDrawString(m_generalTextFont, CodeGamedesignRole1,
            new Vector2(950, 300), LeftDecFirstYearStyleColor, 0, Vector2.Zero, 0.5f, SpriteEffects.None, 0); 

        // 2 page credits

        spriteBatch.ScaledDrawString(m_generalTextFont, CodeGraphicsName2,
            new Vector2(190, 540), FirstYearStyleColor, 0, Vector2.Zero, noScaling, SpriteEffects.None, 0);
        // The second row repeats the first row's columns 265 pixels lower, with names at y 540
        // instead of 275. Both rows are drawn in the same frame.
        spriteBatch.ScaledDrawString(m_generalTextFont, CodeGraphicsRole2,
            new Vector2(200, 565), LeftDecFirstYearStyleColor, 0, Vector2.Zero, 0.5f, SpriteEffects.None, 0);

        spriteBatch.ScaledDrawString(m_generalTextFont, VoicesName,
            new Vector2(440, 540), FirstYearStyleColor, 0, Vector2.Zero, noScaling, SpriteEffects.None, 0);
        spriteBatch.ScaledDrawString(m_generalTextFont, VoicesRole,
            new Vector2(450, 565), LeftDecFirstYearStyleColor, 0, Vector2.Zero, 0.5f, SpriteEffects.None, 0); 

        spriteBatch.ScaledDrawString(m_generalTextFont, AssociateProducerName1,
            new Vector2(690, 540), FirstYearStyleColor, 0, Vector2.Zero, noScaling, SpriteEffects.None, 0);
        spriteBatch.ScaledDrawString(m_generalTextFont, AssociateProducerRole1,
            new Vector2(700, 565), LeftDecFirstYearStyleColor, 0, Vector2.Zero, 0.5f, SpriteEffects.None, 0);
         
        spriteBatch.ScaledDrawString(m_generalTextFont, AssociateProducerdName2,
            new Vector2(940, 540), FirstYearStyleColor, 0, Vector2.Zero, noScaling, SpriteEffects.None, 0);
        spriteBatch.ScaledDrawString(m_generalTextFont, AssociateProducerRole2,
            new Vector2(950, 565), LeftDecFirstYearStyleColor, 0, Vector2.Zero, 0.5f, SpriteEffects.None, 0);
         
        // This call comes before End, inside the same Begin/End pair, so anything it submits to
        // this sprite batch is flushed together with the credits.
        ServiceLocator.GetCameraController().DrawInRewardScreen();
       
        spriteBatch.End();

        // The base screen draws only after this batch has ended, so its drawing is not nested
        // inside this Begin/End pair.
        base.Draw(gameTime);
    }
     #endregion
}

#endregion
