using System;

/// <summary>
/// The event wiring of the stats screen: the panels follow their containers, the item menu
/// follows the contents and the selection, and the skill menu follows the active item.
/// </summary>
public sealed partial class StatsScreen
{
    #region Handlers

    void AttachHandlers()
    {
        AttachPanelHandlers(CurrentMenu);
        if (OtherMenu != null)
            AttachPanelHandlers(OtherMenu);

        // A new inventory for the hero rebuilds the whole screen on it.
        CurrentMenu.GetItemSource().AddSourceChangedHandler(OnItemChanged);
        CurrentMenu.GetItemSource().AddClearedHandler(RefreshSkillMenu);
        Hero.AddScrollProcessed(RefreshSkillMenu);
    }

    void DetachHandlers()
    {
        DetachPanelHandlers(CurrentMenu);
        if (OtherMenu != null)
            DetachPanelHandlers(OtherMenu);

        CurrentMenu.GetItemSource().RemoveSourceChangedHandler(OnItemChanged);
        CurrentMenu.GetItemSource().RemoveClearedHandler(RefreshSkillMenu);
        Hero.RemoveScrollProcessed(RefreshSkillMenu);
    }

    void AttachPanelHandlers(MenuItemPanel panel)
    {
        ItemContainer container = panel.GetItemSource();
        container.AddItemAddedHandler(panel.OnItemAdded);
        container.AddChangedHandler(panel.OnItemRemoved);
        container.AddClearedHandler(panel.OnItemChanged);
        container.AddItemAddedHandler(RefreshItemMenu);
        container.AddChangedHandler(RefreshItemMenu);
        panel.ScrollTracker.SelectionChanged += RefreshItemMenu;
    }

    void DetachPanelHandlers(MenuItemPanel panel)
    {
        ItemContainer container = panel.GetItemSource();
        container.RemoveItemAddedHandler(panel.OnItemAdded);
        container.RemoveChangedHandler(panel.OnItemRemoved);
        container.RemoveClearedHandler(panel.OnItemChanged);
        container.RemoveItemAddedHandler(RefreshItemMenu);
        container.RemoveChangedHandler(RefreshItemMenu);
        panel.ScrollTracker.SelectionChanged -= RefreshItemMenu;
    }

    #endregion
}
