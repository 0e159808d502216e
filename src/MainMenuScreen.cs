/*
 * A menu screen that, after the base content loads, adds a volume entry and a "Logbook" text
 * entry. Choosing "Logbook" pushes a KeyBindingsScreen laid out by a one-column GridMenuLayouter
 * for the player who made the choice.
 */
using System;
using Base;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

internal sealed class MainMenuScreen : MenuScreen
{
    public MainMenuScreen(IMenuEntriesLayouter layouter) : base(layouter)
    {
    }

    public override void LoadContent()
    {
        base.LoadContent();
        this.volumeEntry = new VolumeMenuEntry(base.Content.Load<SpriteFont>("MenuFont"), 22);
        base.MenuEntries.Add(this.volumeEntry);
        MenuEntryText menuEntryText = new MenuEntryText("Logbook", base.Content.Load<SpriteFont>("MenuFont"), 22);
        // The handler is attached before the entry is added, so it is already live once the entry
        // is in the list.
        menuEntryText.Selected += new EventHandler<PlayerIndexEventArgs>(this.OnKeyBindingsSelected);
        base.MenuEntries.Add(menuEntryText);
    }

    private void OnKeyBindingsSelected(object sender, PlayerIndexEventArgs e)
    {
        IMenuEntriesLayouter layouter = new GridMenuLayouter(1, 180, 180, ScreenLayout.PrimaryButtonPosition);
        // The selecting player's index is passed on, so the new screen is tied to that controller.
        base.ScreenManager.AddScreen(new KeyBindingsScreen(layouter), new System.Nullable<PlayerIndex>(e.PlayerIndex));
    }

    private VolumeMenuEntry volumeEntry;
}
