using Microsoft.Xna.Framework;
using Base;

namespace PlatformBase
{
    /// <summary>
    /// The action of a dynamic menu entry: the player who pressed, the menu's object, the hero.
    /// </summary>
    public delegate void MenuAction(PlayerIndex? playerIndex, IDescriptible target, HeroBase hero);
}
