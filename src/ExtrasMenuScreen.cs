/*
 * Builds a two-entry extras menu whose icon entries push either an about screen or a local
 * highscore screen onto the screen stack. The entries are created in LoadContent after the base
 * content load. Each entry's Selected event pushes its screen for the player who made the choice.
 */
using System;
using Base;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

sealed class ExtrasMenuScreen : MenuScreen
{
    #region Initialization

    /// <summary>
    /// Constructor.
    /// </summary>
    public ExtrasMenuScreen(IMenuEntriesLayouter layouter) : base(layouter)
    {
    }

    /// <summary>
    /// Load graphics content for the menu.
    /// </summary>
    public override void LoadContent()
    {
        // The base load runs first, before the Content loads below.
        base.LoadContent();
        MenuEntryIconWithText editor_go = new MenuEntryIconWithText(
            Content.Load<Texture2D>((string) "Image/Interface/editor"),
			Content.Load<Texture2D>((string) "Image/RenderTarget"),
            (string) "Go to the front",
            Content.Load<SpriteFont>((string) "Font/04B_8"), ScreenLayout.LeftEdgePosition);
        // The text shows only on the selected entry, at half font scale, and turns white when that
        // entry is selected.
        editor_go.TextOnlyIfSelected = true;
        editor_go.FontScale = .5f;
        editor_go.SelectedColor = Color.White;
            
        MenuEntryIconWithText editor_gui = new MenuEntryIconWithText(
            Content.Load<Texture2D>((string) "Image/Interface/editor"),
			Content.Load<Texture2D>((string) "Image/RenderTarget"),
            (string) "See the gui",
            Content.Load<SpriteFont>((string) "Font/04B_8"), ScreenLayout.LeftEdgePosition);
        editor_gui.TextOnlyIfSelected = true;
        editor_gui.FontScale = .5f;
        editor_gui.SelectedColor = Color.White;
            
        editor_go.Selected += new EventHandler<PlayerIndexEventArgs>(this.OnGoToFrontSelected);
        editor_gui.Selected += new EventHandler<PlayerIndexEventArgs>(OnSeeGuiSelected);

        // The add order sets the on-screen order: the front entry first, then the gui entry.
        this.MenuEntries.Add(editor_go);
        this.MenuEntries.Add(editor_gui);
    }


    void OnGoToFrontSelected(object sender, PlayerIndexEventArgs e)
    {
        // The new about screen gets this grid layouter and is owned by the player named in the
        // event.
        IMenuEntriesLayouter gridMenuLayouter = new GridMenuLayouter(6, 150, 150, ScreenLayout.TertiaryButtonPosition);
        ScreenManager.AddScreen(new AboutScreen(gridMenuLayouter), e.PlayerIndex);
    }

    void OnSeeGuiSelected(object sender, PlayerIndexEventArgs e)
    { 
        IMenuEntriesLayouter gridMenuLayouter = new GridMenuLayouter(6, 150, 150, ScreenLayout.TertiaryButtonPosition);
        // The highscore screen opens on easy difficulty with local scores, for the player who
        // chose the entry.
        ScreenManager.AddScreen(new HighscoreScreen(e.PlayerIndex, Difficulty.Easy, PlatformBase.ScoreSource.LocalHighscore), e.PlayerIndex);
    }
    #endregion
}
