/*
 * Makes StatItem a menu provider whose menu is always MainEntry, whatever the arguments, whose
 * description joins its title key and level, and which has no icons, price or sell value.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using PlatformBase;

public partial struct StatItem
{
    #region IMenuProvider

    public DynamicMenu CreateMenu(Gardener owner, MenuContext previousContext, MenuContext currentContext)
    {
        return MainEntry;
    }

    /// <summary>
    /// StatItem is a struct, so setting mode or level on a copy leaves the original unchanged.
    /// </summary>
    public void SetMode(int newMode)
    {
        mode = newMode;
    }

    public int GetMode()
    {
        return mode;
    }

    public Texture2D GetIcon()
    {
        return null;
    }

    public Texture2D GetIconBackground()
    {
        return null;
    }

    public string GetDescriptionText()
    {
        // For example, title key "Str" at level 3 gives "Str3", with no separator.
        return string.Concat(m_titleKey, Level().ToString());
    }

    public int GetSellValue()
    {
        return 0;
    }

    public int GetPrice()
    {
        return 0;
    }

    #endregion

    #region Menu actions

    static void BackFromLevelSelect(PlayerIndex? playerIndex, Base.IDescriptible item, HeroBase heroBase)
    {
        ServiceLocator.GetDynamicMenuManager().CloseMenus();
    }

    #endregion

    #region Level

    public int Level()
    {
        return level;
    }

    public void SetLevel(int newLevel)
    {
        level = newLevel;
    }

    #endregion
}
