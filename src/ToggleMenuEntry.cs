/*
 * A menu text entry that shows a preference derived from the hero's tile states. When it is
 * selected, it refreshes or clears the hero's garden slots depending on the current status, then
 * recomputes its label from the status at that moment.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

using Base;

public sealed class ToggleMenuEntry : MenuEntryText
{
	Gardener m_hero;
	public ToggleMenuEntry(SpriteFont font, int verticalOffset, Gardener hero)
		: base(PrintInitialText(hero), font, verticalOffset)
	{
		m_hero = hero;
		Selected += PrintText;
	}

	public static string OffLabel = "Shall I search the world together?";
	public static string OnLabel = "You're searching the world. With me!";
	public static string PendingLabel = "You're alone on your journey.";
	private static string PrintInitialText(Gardener hero)
	{
		// A status that matches no case leaves the text empty, and the label becomes just "Pref:
		// ".
		string text = String.Empty;
		HelpStatus pref = HelpPagesScreen.GetCompletionStatus(hero.GetTileStates());
		switch (pref)
		{
			case HelpStatus.Off:
				text = OffLabel;
				break;
			case HelpStatus.On:
				text = OnLabel;
				break;
			case HelpStatus.Pending:
				text = PendingLabel;
				break;
		}
		return "Pref: " + text;
	}

	private void PrintText(object sender, PlayerIndexEventArgs e)
	{
		// This only reads the status, it does not toggle it. The slots are refreshed when the
		// status is On and cleared for every other value.
		HelpStatus pref = HelpPagesScreen.GetCompletionStatus(m_hero.GetTileStates());
		if (pref == HelpStatus.On)
		{
			m_hero.RefreshGardenSlots();
		}
		else
		{
			m_hero.ClearGardenSlots();
		}
		Text = PrintInitialText(m_hero);
	}
}
