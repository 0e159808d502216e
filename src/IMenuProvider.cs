using PlatformBase;
using Base;

// TreasureHunt Interfaces
public interface IMenuProvider : Base.IDescriptible, Base.IDescriptibleBase
{
    /// <summary>
    /// Builds a menu for this provider from its own context and the one it was opened from.
    /// </summary>
    PlatformBase.DynamicMenu CreateMenu(Gardener gardener, MenuContext context, MenuContext parentContext);
    void SetMode(int mode);
    int GetMode();

}
