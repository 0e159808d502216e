using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using PlatformBase;

namespace Base
{
    /// <summary>
    /// Shows the dynamic menus of the objects the hero touches. Each frame of the gameplay:
    /// EnterFrame forgets the offers of the frame before, the touched objects Offer their menus
    /// during the level update, EndFrame settles which one is shown (the one shown already while
    /// it is still offered, else the first offered menu that has an action, else the first
    /// offered), HandleInput runs the shown menu's actions and Draw draws it beside its object.
    /// A menu that is not offered again is gone the next frame.
    /// </summary>
    public class DynamicMenuManager
    {
        struct MenuOffer
        {
            public DynamicMenu Menu;
            public IDescriptible Target;
            public HeroBase Hero;
        }

        List<MenuOffer> m_offers = new List<MenuOffer>();
        DynamicMenu m_shownMenu;
        IDescriptible m_shownTarget;

        /// <summary>
        /// The menus take their fonts and pictures from their objects' descriptions, so the content
        /// manager is not kept.
        /// </summary>
        public DynamicMenuManager(GraphicsDevice graphicsDevice, ScreenManager screenManager, ContentManager content)
        {
            GraphicsDevice = graphicsDevice;
            ScreenManager = screenManager;
        }

        /// <summary>
        /// The device whose viewport the menus are kept in.
        /// </summary>
        public GraphicsDevice GraphicsDevice { get; private set; }

        /// <summary>
        /// The screen manager the menu actions open their screens on.
        /// </summary>
        public ScreenManager ScreenManager { get; private set; }

        /// <summary>
        /// Starts a frame: the offers of the frame before are forgotten.
        /// </summary>
        public virtual void EnterFrame()
        {
            m_offers.Clear();
        }

        /// <summary>
        /// Offers a menu on a target for the current frame; the same menu on the same target counts
        /// once.
        /// </summary>
        public virtual void Offer(DynamicMenu menu, IDescriptible target, HeroBase hero)
        {
            foreach (MenuOffer offer in m_offers)
            {
                if (offer.Menu == menu && offer.Target == target)
                    return;
            }
            m_offers.Add(new MenuOffer { Menu = menu, Target = target, Hero = hero });
        }

        /// <summary>
        /// Settles which of this frame's offers is shown, and gives it its object and hero.
        /// </summary>
        public virtual void EndFrame(GameTime gameTime)
        {
            int chosen = -1;
            for (int i = 0; i < m_offers.Count; i++)
            {
                if (m_offers[i].Menu == m_shownMenu && m_offers[i].Target == m_shownTarget)
                {
                    chosen = i;
                    break;
                }
                if (chosen == -1 && m_offers[i].Menu.HasAction)
                    chosen = i;
            }
            if (chosen == -1 && m_offers.Count > 0)
                chosen = 0;

            if (chosen == -1)
            {
                CloseMenus();
                return;
            }
            MenuOffer shown = m_offers[chosen];
            m_shownMenu = shown.Menu;
            m_shownTarget = shown.Target;
            m_shownMenu.Object = shown.Target;
            m_shownMenu.Hero = shown.Hero;
        }

        /// <summary>
        /// Hides what is shown, until a menu is offered again.
        /// </summary>
        public virtual void CloseMenus()
        {
            m_offers.Clear();
            m_shownMenu = null;
            m_shownTarget = null;
        }

        /// <summary>
        /// Gives the input to the shown menu, which runs the action whose key is newly pressed.
        /// </summary>
        public virtual void HandleInput(PlayerIndex? playerIndex, InputState input)
        {
            if (m_shownMenu != null)
                m_shownMenu.HandleInput(playerIndex, input);
        }

        /// <summary>
        /// Draws the shown menu beside its object in the window (fixed on screen when the window is
        /// null).
        /// </summary>
        public virtual void Draw(GameTime gameTime, DisplayWindow window)
        {
            if (m_shownMenu != null)
                m_shownMenu.Draw(gameTime, window);
        }
    }
}
