/*
 * Message screen with a footer and no cancel button, whose Accepted event gets an empty handler.
 */
using System;
using Base;

public sealed class NoBackScreen : MessageMenuScreen
{
	public NoBackScreen(string message, string footer_message) : base(message, footer_message)
	{
		this.Accepted += new EventHandler<PlayerIndexEventArgs>(MessageBoxScreen_Accepted);
		base.NoCancelButton = true;
	}

	public static void MessageBoxScreen_Accepted(object sender, PlayerIndexEventArgs e)
	{
	}
}
