/*
 * End-of-run status screen that shows a logo chosen by difficulty, an outcome picture with a
 * caption, the hero's hit count and the play time. The constructor builds the hit and time
 * captions straight away, so they reflect the hero and the clock at that moment. LoadContent then
 * picks the outcome picture, the caption and the audio from the hero's game status. Draw only
 * reads fields those two steps filled, so LoadContent must run before the first Draw. The static
 * CompletionTexturePaths and TrialTexturePath must be assigned before LoadContent reaches the win
 * or Finished branch.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

using Base;
using PlatformBase;
using PlatformanceBase;

public class HeroStatusScreen : BaseBackgroundScreen
{
    Hero m_hero;
    Difficulty m_difficulty;
    Texture2D m_logoTexture;

    public static string[] CompletionTexturePaths;
    public static string TrialTexturePath;

    string m_hitsString;
    string m_timeString;
    Texture2D m_buyingTexture;
    string m_buyingString;

    /// <summary>
    /// Both rectangles go to ScaledDraw. The outcome rectangle lies wholly inside the logo's
    /// (196..458 by 268..530 within 71..583 by 143..655), and Draw paints the logo over it.
    /// </summary>
    Rectangle m_logoRectangle = new Rectangle(71, 143, 512, 512);
    Rectangle m_buyingRectangle = new Rectangle(196, 268, 262, 262);

    public HeroStatusScreen(Difficulty difficulty, Hero hero) 
    {
        m_difficulty = difficulty;
        m_hero = hero;

        InitStrings();
    }

    /*****************************************************************************/
    /*****************************************************************************/
    /*****************************************************************************/
    static string[] s_logoCompletion = new string[] { "Screen_YouWin_Full", "méchant_fond_GG", "méchant_fond" };
    /// <summary>
    /// Read by position: index 0, 1 and 2 match the hit brackets chosen in InitGameOverTextures, so
    /// the order matters.
    /// </summary>
    static string[] s_gameOverPath = new string[] { StringTable.dsy(2071800818), StringTable.dsy(2071800579), StringTable.dsy(2071800656) };

    static string s_pleaseBuyTheGameString = "Let the real game begin, now !";
    static string s_completionString2 = StringTable.dsy(2071800330);
    static string s_completionString3 = StringTable.dsy(2071800434);
    static string s_completionString4 = StringTable.dsy(2071799270);
    static string s_completionString5 = StringTable.dsy(2071798943);
    static string s_completionString6 = StringTable.dsy(2071799015);
    static string s_completionString7 = StringTable.dsy(2071799705);
    static string s_completionString8 = StringTable.dsy(2071799788);
    static string s_completionString9 = StringTable.dsy(2071799647);
    static string s_completionString10 = StringTable.dsy(2071799458);
    static string s_completionString11 = StringTable.dsy(2071799298);
    static string s_buyTheGameString = "Go and buy it !";
    static string s_ouchString = "Do you really own your life ?";
    static string s_hittingMonstersString = "Even if you hit the enemies, isn't it better to know how to dodge ?";
    static string s_neverFightString = "Never, I'm telling it : you're a coward-cool boy !";

    /// <summary>
    /// Static initializers run in textual order, so this array sees the captions declared above it;
    /// placed before them it would hold nulls. Its twelve entries are indexed directly by the
    /// completion value, which must stay within 0 to 11.
    /// </summary>
    static string[] s_completionStrings = new string[] { s_pleaseBuyTheGameString, s_completionString11, s_completionString2, s_completionString3, s_completionString4, s_completionString5, s_completionString6, s_completionString7, s_completionString8, s_completionString9, s_completionString10, s_completionString11 };
    static string[] s_gameOverStrings = new string[] { s_ouchString, s_hittingMonstersString, s_neverFightString };

    /// <summary>
    /// Values read here are fixed for the screen's lifetime. A hit count of 1 or less takes the
    /// singular, so 5 hits gives "You've got hit 5 times !".
    /// </summary>
    void InitStrings()
    {
        // Initialise texts for gameplay (number of hits or times)
        if (m_hero.NbHits > 1)
            m_hitsString = string.Format("You've got hit {0} times !", m_hero.NbHits);
        else
            m_hitsString = string.Format("You've got hit {0} time !", m_hero.NbHits);

        int minutes, seconds;
        Time.Get(out minutes, out seconds);

        // Above one minute the plural is used without "and". Seconds follow the same above-one
        // rule, e.g. 3 and 1 gives "Play time 3 minutes 1 second".
        if (minutes > 1)
        {
            if (seconds > 1)
                m_timeString = string.Format("Play time {0} minutes {1} seconds", minutes, seconds);
            else
                m_timeString = string.Format("Play time {0} minutes {1} second", minutes, seconds);
        }
        else
        {
            if (seconds > 1)
                m_timeString = string.Format("Play time {0} minute and {1} seconds", minutes, seconds);
            else
                m_timeString = string.Format("Play time {0} minute and {1} second", minutes, seconds);
        }
    }

    public override void LoadContent()
    {
        base.LoadContent();
        
        // A manager set up by the base is kept; whichever one ends up here is the one
        // UnloadContent unloads.
        if (content == null)
            content = new PlaceholderContentManager(ScreenManager.Game.Services, StringTable.dsy(2071798521));

        // The logo that follows casts the difficulty to an int index into the three-entry
        // s_logoCompletion.
        backgroundTexture = content.Load<Texture2D>(@"Backgrounds\Gameplay");

        // Initialise textures for gameplay
        m_logoTexture = content.Load<Texture2D>(s_logoCompletion[(int)m_difficulty]);

        // Only win, canceled and Finished assign the outcome picture and caption.
        if (m_hero.GameStatus == EGameStatus.win)
        {
            PlatformanceBaseAudio.Instance.PlaySoundEffect(2);
            // One completion value indexes both tables, keeping the picture and the caption
            // matched.
            m_buyingTexture = content.Load<Texture2D>(CompletionTexturePaths[m_hero.Completion.GetValue()]);
            m_buyingString = s_completionStrings[m_hero.Completion.GetValue()];
        }
        else if (m_hero.GameStatus == EGameStatus.canceled)
        {
            BaseAudio.Instance.StopMusic();
            PlatformBaseAudio.Instance.PlayMusic(0);

            // InitGameOverTextures also assigns m_buyingString, then returns the path to load.
            m_buyingTexture = content.Load<Texture2D>(InitGameOverTextures());
        }
        else if (m_hero.GameStatus == EGameStatus.Finished)
        {
            PlatformanceBaseAudio.Instance.PauseMusic();
            PlatformBaseAudio.Instance.PlayMusic(1);

            m_buyingTexture = content.Load<Texture2D>(TrialTexturePath);
            m_buyingString = s_buyTheGameString;
        }
    }

    /*****************************************************************************/
    /*****************************************************************************/
    /*****************************************************************************/

    string InitGameOverTextures()
    {
        int index = 0;
        int nbHits = m_hero.NbHits;

        // 30 or more hits picks index 0, 1 to 29 picks 1, and zero or less picks 2; 12 hits gives
        // index 1.
        if (nbHits >= 30)
        {
            index = 0;
            m_buyingString = s_ouchString;
        }
        else if (nbHits > 0)
        {
            index = 1;
            m_buyingString = s_hittingMonstersString;
        }
        else
        {
            index = 2;
            m_buyingString = s_neverFightString;
        }

        return s_gameOverPath[index];
    }

    public override void UnloadContent()
    {
        base.UnloadContent();
        content.Unload();
    }

    /*****************************************************************************/
    /*****************************************************************************/
    /*****************************************************************************/

    public override void Draw(GameTime gameTime)
    {
        base.Draw(gameTime);

        SmartSpriteBatch spriteBatch = ScreenManager.SpriteBatch;
        byte fadeEffect = TransitionAlpha;
        // The transition alpha fills all three channels, so the sprites darken as the screen
        // fades; the text uses fixed colours and does not.
        Color color = new Color((int)fadeEffect, (int)fadeEffect, (int)fadeEffect);
        float scale = 0.8f;

        // Deferred mode draws in call order: background first, then the outcome picture, then the
        // logo on top.
        spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);

        spriteBatch.ScaledDraw(backgroundTexture, new Rectangle(0, 0, ScreenManager.GraphicsDevice.Viewport.Width, ScreenManager.GraphicsDevice.Viewport.Height), color);
        spriteBatch.ScaledDraw(m_buyingTexture, m_buyingRectangle, color);
        spriteBatch.ScaledDraw(m_logoTexture, m_logoRectangle, color);

        SpriteFont font = ScreenManager.Font;
        // Half the line spacing as origin centres each caption vertically on its Y position.
        Vector2 origin = new Vector2(0f, (float)(font.LineSpacing / 2));

        spriteBatch.ScaledDrawString(font, m_buyingString, new Vector2(630f, 160f), Color.GhostWhite, 0f, origin, scale, SpriteEffects.None, 0f);
        spriteBatch.ScaledDrawString(font, m_hitsString, new Vector2(720f, 600f), Color.IndianRed, 0f, origin, scale, SpriteEffects.None, 0f);
        spriteBatch.ScaledDrawString(font, m_timeString, new Vector2(655f, 510f), Color.Goldenrod, 0f, origin, scale, SpriteEffects.None, 0f);

        spriteBatch.End();
    }
}
