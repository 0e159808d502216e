internal sealed partial class MainMenuScreen2
{
	/// <summary>
	/// The context menu follows the selected slot; a removed slot rebuilds the list, then the menu.
	/// </summary>
	private void AttachMenuHandlers()
	{
		GetMenu().ScrollTracker.SelectionChanged += OpenContextMenu;
		GetMenu().GetItems().AddItemsChanged(GetMenu().OnItemRemoved);
		GetMenu().GetItems().AddItemsChanged(OpenContextMenu);
	}

	private void DetachMenuHandlers()
	{
		GetMenu().ScrollTracker.SelectionChanged -= OpenContextMenu;
		GetMenu().GetItems().RemoveItemsChanged(GetMenu().OnItemRemoved);
		GetMenu().GetItems().RemoveItemsChanged(OpenContextMenu);
	}
}
