internal sealed partial class MainMenuScreen2
{
	/// <summary>
	/// The context menu follows the selected slot.
	/// </summary>
	private void bmf()
	{
		GetMenu().ScrollTracker.SelectionChanged += OpenContextMenu;
	}

	private void bmh()
	{
		GetMenu().ScrollTracker.SelectionChanged -= OpenContextMenu;
	}
}
