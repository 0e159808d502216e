using System;
using System.Collections.Generic;
using Base;

namespace PlatformBase
{
    /// <summary>
    /// What an object does when something touches it.
    /// </summary>
    public abstract class ContactTrigger
    {
        /// <summary>
        /// Called every frame that the hero touches the owner.
        /// </summary>
        public abstract void OnContact(Hero hero);
    }

    /// <summary>
    /// The trigger of an object the hero can act on: while the hero touches the owner, its menu
    /// items are offered through the dynamic menu manager, with the owner as their object and the
    /// hero as the one who acts.
    /// </summary>
    public class HeroContactTrigger : ContactTrigger
    {
        IContactABRunItem[] m_runItems;
        Type m_ownerType;
        Movable m_owner;
        Hero m_hero;

        public HeroContactTrigger(IContactABRunItem[] runItems, Type ownerType, Movable owner, Hero hero)
        {
            m_runItems = runItems;
            m_ownerType = ownerType;
            m_owner = owner;
            m_hero = hero;
        }

        public Movable Owner
        {
            get { return m_owner; }
        }

        public Hero Hero
        {
            get { return m_hero; }
        }

        public override void OnContact(Hero hero)
        {
            IDescriptible target = m_owner as IDescriptible;
            foreach (IContactABRunItem item in m_runItems)
            {
                DynamicMenu menu = item as DynamicMenu;
                if (menu != null)
                    menu.Offer(target, hero);
            }
        }
    }
}
