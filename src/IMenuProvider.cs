using PlatformBase;
using Base;
using Microsoft.Xna.Framework.Graphics;

// TreasureHunt Interfaces
public interface IMenuProvider : Base.IDescriptible, Base.IDescriptibleBase
{
    /// <summary>
    /// Builds a menu for this provider from its own context and the one it was opened from.
    /// </summary>
    PlatformBase.DynamicMenu CreateMenu(Gardener gardener, MenuContext context, MenuContext parentContext);
    void SetMode(int mode);
    int GetMode();

    /// <summary>
    /// What the item lists show for each entry: icon over its background, the text, and the two
    /// prices (what selling pays and what buying costs).
    /// </summary>
    Texture2D GetIcon();
    Texture2D GetIconBackground();
    string GetDescriptionText();
    int GetSellValue();
    int GetPrice();
}
