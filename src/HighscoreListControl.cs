/*
 * Builds a scrolling list of highscores for one difficulty, loaded from local or online storage.
 * The constructor stores its settings and calls RefreshHighscores, which queries storage, adds a
 * title line and the header row from CreateHeader, then builds one panel per entry and swaps it in
 * as the Highscores child. Header and entry rows share the same six x positions (140, 185, 495,
 * 700, 820, 950), so the columns line up.
 */
using PlatformBase;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Base;
using Controls;

public sealed class HighscoreListControl : ScrollingPanelControl
{
    /// <summary>
    /// Current entries table, kept so a rebuild can remove the previous one.
    /// </summary>
    Control Highscores;
    SpriteFont aFont;
    SpriteFont WordsFont;
    SpriteFont NumbersFont;
    float aFontScale;
    Difficulty mLevelType;
    string mLevelTypeString;
    PlayerIndex aPlayerIndex;
    ScoreSource mHighscoreType;

    public HighscoreListControl(GraphicsDevice graphicsDevice, ContentManager content, SpriteFont font, PlayerIndex TheP, Difficulty levelType, ScoreSource HighscoreType, float scale)
        : base(graphicsDevice)
    {
        // All three font fields hold the same font that was passed in.
        aFont = font;
        WordsFont = font;
        NumbersFont = font;
        aFontScale = scale;
        aPlayerIndex = TheP;
        mLevelType = levelType;
        mHighscoreType = HighscoreType;
        RefreshHighscores();
    }
    private void RefreshHighscores()
    {
        Highscores2.Highscore[] theseHighscores = null;
        string mHighscoreTitle = string.Empty;
        // A difficulty other than these three leaves mLevelTypeString unchanged, which is null on
        // first use and concatenates as empty text in the title.
        if (mLevelType == Difficulty.Easy)
        {
            mLevelTypeString = StringTable.Get(2071816357);
        }
        if (mLevelType == Difficulty.Medium)
        {
            mLevelTypeString = "MediumPlatform";
        }
        if (mLevelType == Difficulty.HardCore)
        {
            mLevelTypeString = "HardCore";
        }
        // Only LocalHighscore and OnlineHighscore load entries; the loop below relies on one of
        // them having set theseHighscores.
        if (mHighscoreType == ScoreSource.LocalHighscore)
        {
            // The difficulty's enum name is the game-type key, and the result is capped at the
            // storage's per-type maximum.
            theseHighscores = Highscores2.Storage.Instance.QueryLocalHighscores(null, mLevelType.ToString(),null,null,null, Highscores2.Storage.MaxHighscoresPerGametypeLocal);
            mHighscoreTitle = StringTable.Get(2071816444) + Highscores2.Storage.MaxHighscoresPerGametypeLocal + " " + mLevelTypeString + " localhighscores";
        }
        else if (mHighscoreType == ScoreSource.OnlineHighscore)
        {
            theseHighscores = Highscores2.Storage.Instance.QueryOnlineHighscores(null, mLevelType.ToString(), null, null, null, Highscores2.Storage.MaxHighscoresPerGametypeOnline);
            mHighscoreTitle = StringTable.Get(2071816210) + Highscores2.Storage.MaxHighscoresPerGametypeOnline + " " + mLevelTypeString + " localhighscores";
        }
        AddChild(new TextControl(mHighscoreTitle, WordsFont,Color.White,new Vector2(185, 95), aFontScale));
        AddChild(CreateHeader());
        // Rows are 35 pixels apart starting at y 210, so entry index 2 sits at y 280, below the
        // header at y 150.
        const int Spacing = 35;
        PanelControl HighscoreTable = new PanelControl();
        for (int i = 0; i < theseHighscores.Length; i++)
        {
            Highscores2.Highscore TheHighscoreEntry = theseHighscores[i];
            // Durations and scores are stored negated and flipped back for display; a Duration of
            // -125 gives 125 s, which is 2 minutes and 5 seconds, shown as 2 : 5 with no zero
            // padding.
            int TotalSeconds = -TheHighscoreEntry.Duration;
            int Minutes = TotalSeconds / 60;
            int Seconds = TotalSeconds - Minutes * 60;
            PanelControl ThisEntry = new PanelControl();
            // The rank shown is 1-based.
            ThisEntry.AddChild(new TextControl
            {
                Text = (i + 1).ToString(),
                Font = NumbersFont,
                Color = Color.White,
                Position = new Vector2(140, 210 + Spacing * i),
                FontScale = aFontScale
            }
                );

            ThisEntry.AddChild(new TextControl
            {
                Text = TheHighscoreEntry.Gamertag,
                Font = NumbersFont,
                Color = Color.YellowGreen,
                Position = new Vector2(185, 210 + Spacing * i),
                FontScale = aFontScale
            }
                );

            // Completion is shown by its GameSequence enum name.
            ThisEntry.AddChild(new TextControl
            {
                Text = ((GameSequence)TheHighscoreEntry.Completion).ToString(),
                Font = NumbersFont,
                Color = Color.White,
                Position = new Vector2(495, 210 + Spacing * i),
                FontScale = aFontScale
            }
                );

            ThisEntry.AddChild(new TextControl
            {
                Text = (-TheHighscoreEntry.Score).ToString(),
                Font = NumbersFont,
                Color = Color.YellowGreen,
                Position = new Vector2(700, 210 + Spacing * i),
                FontScale = aFontScale
            }
                );

            ThisEntry.AddChild(new TextControl
            {
                Text = Minutes.ToString() + " : " + Seconds.ToString() + StringTable.Get(2071816255),
                Font = NumbersFont,
                Color = Color.White,
                Position = new Vector2(820, 210 + Spacing * i),
                FontScale = aFontScale
            }
                );

            // The short date format follows the current culture.
            ThisEntry.AddChild(new TextControl
            {
                Text = TheHighscoreEntry.Date.ToShortDateString(),
                Font = NumbersFont,
                Color = Color.YellowGreen,
                Position = new Vector2(950, 210 + Spacing * i),
                FontScale = aFontScale
            }
                );
            HighscoreTable.AddChild(ThisEntry);
        }

        //Remove previous highscores if present.
        if (Highscores != null)
        {
            RemoveChild(Highscores);
        }
        // Only the table is replaced; the title and header added above stay as children.
        Highscores = HighscoreTable;
        base.AddChild(Highscores);

    }
    /// <summary>
    /// The header row sits at y 150; its blank first cell lies over the rank column, and its
    /// colours alternate white and YellowGreen like the entry cells.
    /// </summary>
    protected Control CreateHeader()
    {
        PanelControl TheHighScoreHeader = new PanelControl();
        TheHighScoreHeader.AddChild(new TextControl(" ", WordsFont, Color.White, new Vector2(140, 150), aFontScale));
        TheHighScoreHeader.AddChild(new TextControl(StringTable.Get(2071816246), WordsFont, Color.YellowGreen, new Vector2(185, 150), aFontScale));
        TheHighScoreHeader.AddChild(new TextControl(StringTable.Get(2071816226), WordsFont, Color.White, new Vector2(495, 150), aFontScale));
        TheHighScoreHeader.AddChild(new TextControl(StringTable.Get(2071816286), WordsFont, Color.YellowGreen, new Vector2(700, 150), aFontScale));
        TheHighScoreHeader.AddChild(new TextControl(StringTable.Get(2071816267), WordsFont, Color.White, new Vector2(820, 150), aFontScale));
        TheHighScoreHeader.AddChild(new TextControl(StringTable.Get(2071816260), WordsFont, Color.YellowGreen, new Vector2(950, 150), aFontScale));

        return TheHighScoreHeader;
    }
}
