/*
 * Keeps an ordered list of entries and the index of the selected one. Each direction input hands
 * that index, the entry count and a step to the layouter's Move, which returns the new index.
 * Update lets every entry fade toward or away from its selected look. Draw has the layouter place
 * all entries for the current transition, then draws the selected entry's background and every
 * entry inside one sprite batch.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Base
{
    /// <summary>
    /// A screen of entries: the arrows move the selection (wrapping around), accept raises the
    /// selected entry's Selected event, cancel calls OnCancel, which closes the screen.
    /// </summary>
    public abstract class MenuScreen : GameScreen
    {
        List<MenuEntry> menuEntries = new List<MenuEntry>();
        IMenuEntriesLayouter layouter;

        /// <summary>
        /// Starts at 0, so with no entries it already points past the end; the checks in
        /// HandleInput and Draw cover that case.
        /// </summary>
        protected int m_selectedEntry;

        protected IList<MenuEntry> MenuEntries
        {
            get { return menuEntries; }
        }

        protected MenuScreen(IMenuEntriesLayouter layouter)
        {
            this.layouter = layouter;
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }

        public override void HandleInput(InputState input)
        {
            if (input.IsMenuUp(ControllingPlayer))
                m_selectedEntry = layouter.Move(m_selectedEntry, menuEntries.Count, 0, -1);
            if (input.IsMenuDown(ControllingPlayer))
                m_selectedEntry = layouter.Move(m_selectedEntry, menuEntries.Count, 0, 1);
            if (input.IsMenuLeft(ControllingPlayer))
                m_selectedEntry = layouter.Move(m_selectedEntry, menuEntries.Count, -1, 0);
            if (input.IsMenuRight(ControllingPlayer))
                m_selectedEntry = layouter.Move(m_selectedEntry, menuEntries.Count, 1, 0);

            PlayerIndex playerIndex;
            // A select read in the same frame wins: cancel is only looked at when no select came
            // in.
            if (input.IsMenuSelect(ControllingPlayer, out playerIndex))
            {
                // With an empty list, index 0 is out of range, so the select is dropped instead of
                // indexing past the end.
                if (m_selectedEntry < menuEntries.Count)
                    OnSelectEntry(m_selectedEntry, playerIndex);
            }
            else if (input.IsMenuCancel(ControllingPlayer, out playerIndex))
            {
                OnCancel(playerIndex);
            }
        }

        protected virtual void OnSelectEntry(int entryIndex, PlayerIndex playerIndex)
        {
            menuEntries[entryIndex].OnSelectEntry(playerIndex);
        }

        protected virtual void OnCancel(PlayerIndex playerIndex)
        {
            ExitScreen();
        }

        /// <summary>
        /// OnCancel as an event handler, for an entry that backs out of the menu.
        /// </summary>
        protected void OnCancel(object sender, PlayerIndexEventArgs e)
        {
            OnCancel(e.PlayerIndex);
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            for (int i = 0; i < menuEntries.Count; i++)
                menuEntries[i].Update(this, IsActive && i == m_selectedEntry, gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            // Squaring eases the offset: a position of 0.5 gives 0.25.
            float transitionOffset = (float)Math.Pow(TransitionPosition, 2);
            layouter.Layout(menuEntries, transitionOffset);

            SmartSpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            spriteBatch.Begin();
            // The background goes first so that every entry is drawn on top of it.
            if (m_selectedEntry < menuEntries.Count)
                menuEntries[m_selectedEntry].DrawBackground(this, gameTime);
            for (int i = 0; i < menuEntries.Count; i++)
                menuEntries[i].Draw(this, IsActive && i == m_selectedEntry, gameTime);
            spriteBatch.End();
        }
    }
}
